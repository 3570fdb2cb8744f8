/*
 * Plays the child particle effect as soon as the object wakes and flags the object's entity for
 * destruction 0.5 seconds later. It also offers a static helper that returns the overlap area of
 * two circles.
 */
using System.Collections;
using UnityEngine;
public class ShellExplosionCtrl : MonoBehaviour
{
    ParticleSystem shellExplosion;
    private void Awake()
    {
        shellExplosion = GetComponentInChildren<ParticleSystem>();
        shellExplosion.Play();
        StartCoroutine(waitHalfSecond());
    }
    void Start()
    {

    }
    void Update()
    {

    }
    /// <summary>   
    /// 功能:求两圆相交的面积   
    /// 返回值：两圆相交时返回相交面积，一圆在另一圆内时返回小圆面积，否则返回0  
    /// </summary>   
    public static float CircleIntersectSquare(float x1, float y1, float r1, float x2, float y2, float r2)
    {
        float S, d, tran;
        float x, y, z;
        d = Mathf.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        // Centres at least r1+r2 apart, tangent included, give 0; one circle inside the other
        // gives the smaller circle's area.
        if (d >= r1 + r2)
            S = 0;
        else if (d <= Mathf.Abs(r1 - r2))
        {
            if (r1 <= r2)
                S = Mathf.PI * r1 * r1;
            else
                S = Mathf.PI * r2 * r2;
        }
        else
        {
            // Heron's formula on the triangle with sides d, r1 and r2; doubling it gives the kite
            // between both centres and the two crossing points.
            z = (d + r1 + r2) / 2;
            tran = Mathf.Sqrt(z * (z - d) * (z - r1) * (z - r2));
            S = 2 * tran;
            if (r1 > r2)
            {
                tran = x1; x1 = x2; x2 = tran;
                tran = y1; y1 = y2; y2 = tran;
                tran = r1; r1 = r2; r2 = tran;
            }
            x = Mathf.Acos((r1 * r1 + d * d - r2 * r2) / (2 * r1 * d));
            y = Mathf.Acos((r2 * r2 + d * d - r1 * r1) / (2 * r2 * d));
            // Sector areas minus the kite leave the lens. For r1=r2=1 and d=1: kite 0.866, both
            // angles π/3, so the result is 2.094-0.866=1.228.
            S = x * r1 * r1 + y * r2 * r2 - S;
        }
        return S;
    }
    //销毁爆炸效果
    IEnumerator waitHalfSecond()
    {
        // The effect is removed 0.5 seconds after it spawns.
        yield return new WaitForSeconds(0.5f);
        gameObject.GetEntity().isDestroy = true;
    }

}
