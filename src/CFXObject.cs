using UnityEngine;

/// <summary>An effect request: which prefab, where, for how long, for whom.</summary>
public class CFXObject
{
    public string prefabName;
    public Vector3 position;
    public float lifeTime;
    public GameObject owner;

    public void setCFXObject(string prefabName, Vector3 position, float lifeTime, GameObject owner)
    {
        this.prefabName = prefabName;
        this.position = position;
        this.lifeTime = lifeTime;
        this.owner = owner;
    }
}
