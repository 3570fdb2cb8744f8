/*
 * Makes a pooled object follow a target's position, copying it once more than 0.02 s has built up.
 * When the target is unset or destroyed, it despawns itself to pool "p". SetParent adds or reuses
 * the component and sets the target without changing the transform's parent.
 */
using PathologicalGames;
using UnityEngine;

public class UpdateParticalPosition : MonoBehaviour
{
    public Transform traget;
    float timmer;

    // Use this for initialization
    void Start()
    {
        timmer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        UpdatePosition();
    }

    // 更新位置
    void UpdatePosition()
    {
        // Unity's overloaded null check also treats a destroyed target as null, which sends the
        // object back to the pool.
        if (traget != null)
        {
            timmer += Time.deltaTime;
            // At 60 fps (about 0.0167 s per frame) the timer crosses 0.02 every second frame.
            if (timmer > 0.02)
            {
                transform.position = traget.position;
                timmer = 0;
            }
        }
        else
        {
            if (this.gameObject != null)
            {
                PoolManager.Pools["p"].Despawn(this.transform);
            }
        }
    }

    public static void SetParent(GameObject child, Transform _traget)
    {
        if (child.GetComponent<UpdateParticalPosition>() != null)
        {
            child.GetComponent<UpdateParticalPosition>().traget = _traget;
        }
        else
        {
            UpdateParticalPosition updateParticalPosition = child.AddComponent<UpdateParticalPosition>();
            updateParticalPosition.traget = _traget;
        }
    }
}
