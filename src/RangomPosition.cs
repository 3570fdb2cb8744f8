using UnityEngine;

/// <summary>Random spawn points on the ground.</summary>
public static class RangomPosition
{
    /// <summary>
    /// A random ground point in an xLength by zLength area centred on the origin, kept
    /// clearance away from the edges; up to tries points are drawn until one has no tank or
    /// scene collider within clearance, else the last one is returned.
    /// </summary>
    public static Vector3 getRandomPosition(float xLength, float zLength, float clearance, float tries)
    {
        Vector3 pos = Vector3.zero;
        for (int i = 0; i < tries; i++)
        {
            pos = new Vector3(Random.Range(clearance - xLength / 2, xLength / 2 - clearance), 0,
                Random.Range(clearance - zLength / 2, zLength / 2 - clearance));
            if (Physics.OverlapSphere(pos, clearance, LayerCtrl.instance.TankMask | LayerCtrl.instance.SceneMask).Length == 0)
            {
                break;
            }
        }
        return pos;
    }
}
