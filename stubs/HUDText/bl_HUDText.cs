// Stand-in for bl_HUDText (floating damage text asset; not the real asset): no drawing. NewImage
// keeps each floating text (text, target, colour, size, movement) for its lifetime in scaled time,
// so what would be on screen can be read from Texts.
using System.Collections.Generic;
using UnityEngine;

public class bl_HUDText : MonoBehaviour
{
    public class HUDTextInfo
    {
        public string text;
        public Transform target;
        public Color color;
        public float size, speed, yAcceleration, timeLeft;
        public bl_Guidance movement;
    }

    public static bl_HUDText instance;
    public readonly List<HUDTextInfo> Texts = new List<HUDTextInfo>();

    void Awake() { instance = this; }

    public void NewImage(string text, Transform target, Color color, float size, float speed, float yAcceleration, float destroyTime, bl_Guidance movement)
    {
        Texts.Add(new HUDTextInfo { text = text, target = target, color = color, size = size, speed = speed, yAcceleration = yAcceleration, timeLeft = destroyTime, movement = movement });
    }

    void Update()
    {
        foreach (var t in Texts) t.timeLeft -= Time.deltaTime;
        Texts.RemoveAll(t => t.timeLeft <= 0f || t.target == null);
    }
}
