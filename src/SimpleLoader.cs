using UnityEngine;

/// <summary>Loads prefabs and tank icons from Resources.</summary>
public static class SimpleLoader
{
    public static GameObject LoadPrefab(string name)
    {
        return Resources.Load<GameObject>(name);
    }

    public static Sprite LoadTankIcon(string tankId)
    {
        return Resources.Load<Sprite>("TankICON/" + tankId);
    }
}
