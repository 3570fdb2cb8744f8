/*
 * Saves the color of each assigned material on Awake and writes those colors back when resetMat is
 * called. instance points to the live component until it is destroyed.
 */
using UnityEngine;

/// <summary>Battle-scene helper: puts the battle's changed materials back when leaving.</summary>
public class BattleMonoCtrl : MonoBehaviour
{
    public static BattleMonoCtrl instance;

    public Material[] mats = new Material[0];
    Color[] colors;

    void Awake()
    {
        instance = this;
        // colors gets its size from mats at Awake, so resetMat pairs each material with the color
        // saved at that moment.
        colors = new Color[mats.Length];
        for (int i = 0; i < mats.Length; i++)
        {
            colors[i] = mats[i].color;
        }
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void resetMat()
    {
        for (int i = 0; i < mats.Length; i++)
        {
            mats[i].color = colors[i];
        }
    }
}
