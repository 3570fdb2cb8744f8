/*
 * Keeps one LayerCtrl that turns the Tank, Scene, Wood and Magnet layer names into indices in
 * Awake and makes single-bit masks for the first two.
 */
using UnityEngine;

/// <summary>Physics layers of the battle: indices and their masks.</summary>
public class LayerCtrl : MonoBehaviour
{
    private static LayerCtrl _instance;

    public static LayerCtrl instance
    {
        get
        {
            if (_instance == null)
            {
                // AddComponent runs Awake at once, so the layer fields are filled before instance
                // returns.
                _instance = new GameObject("LayerCtrl").AddComponent<LayerCtrl>();
            }
            return _instance;
        }
    }

    public int TankLayer, SceneLayer, WoodLayer, MagnetLayer;
    public int TankMask, SceneMask;

    void Awake()
    {
        _instance = this;
        TankLayer = LayerMask.NameToLayer("Tank");
        SceneLayer = LayerMask.NameToLayer("Scene");
        WoodLayer = LayerMask.NameToLayer("Wood");
        MagnetLayer = LayerMask.NameToLayer("Magnet");
        TankMask = 1 << TankLayer;
        SceneMask = 1 << SceneLayer;
    }
}
