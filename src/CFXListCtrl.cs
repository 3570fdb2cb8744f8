using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns explosion effects: each request is instantiated at once (the request object is reused
/// by its sender) and destroyed after its life time.
/// </summary>
public class CFXListCtrl : MonoBehaviour
{
    private static CFXListCtrl _instance;

    public static CFXListCtrl instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("CFXListCtrl").AddComponent<CFXListCtrl>();
            }
            return _instance;
        }
    }

    Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    void Awake()
    {
        _instance = this;
    }

    public void addCFX(CFXObject obj)
    {
        GameObject prefab;
        if (!prefabs.TryGetValue(obj.prefabName, out prefab))
        {
            prefab = Resources.Load<GameObject>(obj.prefabName);
            prefabs[obj.prefabName] = prefab;
        }
        if (prefab != null)
        {
            Destroy(Instantiate(prefab, obj.position, Quaternion.identity), obj.lifeTime);
        }
    }
}
