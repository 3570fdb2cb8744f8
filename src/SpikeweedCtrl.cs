/*
 * Controls one spike zone. It listens to the shared spike event: on true it restores the trigger
 * box's centre, enables it and tweens the child effect up from -1.6 to -0.2; on false it shifts
 * the box 10 units down and tweens the effect back. A tank entering while the game is not paused
 * gets a Spikeweed component carrying the configured hurt value and a tracked stab effect; leaving
 * removes Spikeweed, resets TankDontMove and clears the effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
/// <summary>
/// 荆棘移动 刺伤坦克
/// </summary>
public class SpikeweedCtrl : MonoBehaviour
{
    /// <summary>
    /// Every stab effect spawned here is kept so ClearSpike can despawn them before their 4-second
    /// timer runs out.
    /// </summary>
    private List<GameObject> spikeparticalTank;//装载的刺伤效果组
    private Transform spikepartical;
    float changeTime;//特效母体的偏移时间
    private BoxCollider coll;
    bool setcollEnable;
    /// <summary>
    /// The box's original centre, restored when spikes come up after being shifted down.
    /// </summary>
    Vector3 center;//各自的初始偏移量
    private void Awake()
    {
        changeTime = 0.5f;
        spikeparticalTank = new List<GameObject>();//刺伤坦克效果

        coll = GetComponent<BoxCollider>();
        if (coll.transform.childCount > 0)
        {
            spikepartical = coll.transform.GetChild(0);
        }
        center = coll.center;
        // The event is static and outlives this object, so the listener added here must be removed
        // in OnDestroy.
        SpikeWeedTimeCtrl.spikeStatusEvt.AddListener(setStatus);
    }
    void Start()
    {

    }
    void Update()
    {

    }

    private void OnDestroy()
    {
        SpikeWeedTimeCtrl.spikeStatusEvt.RemoveListener(setStatus);
    }
    /// <summary>
    /// 控制荆棘的开启和关闭
    /// </summary>
    /// <param name="status"></param>
    void setStatus(bool status)
    {
        if (coll != null)
        {
            if (status)
            {
                // A centre of (0,0.5,0) that became (0,-9.5,0) while down returns to (0,0.5,0).
                coll.center = center;
                coll.enabled = status;
                if (spikepartical != null)
                {
                    spikepartical.transform.localPosition = new Vector3(0, -1.6f, 0);
                    spikepartical.transform.DOLocalMoveY(-0.2f, changeTime);
                }
            }
            else
            {
                setcollEnable = true;
                // The shift adds to the current centre and leaves the collider enabled, so the box
                // moves away from tanks inside it; two false calls in a row would move it 20 units
                // down.
                coll.center += Vector3.down * 10;
                if (spikepartical != null)
                {
                    spikepartical.transform.localPosition = new Vector3(0, -0.2f, 0);
                    spikepartical.transform.DOLocalMoveY(-1.6f, changeTime);
                }
            }
        }

    }
    IEnumerator waitsetEnable()
    {
        while (true)
        {
            if (setcollEnable)
            {
                setcollEnable = false;
                yield return null;
                yield return null;
                coll.enabled = false;
                coll.center = center;
                if (spikepartical != null)
                {
                    spikepartical.transform.localPosition = new Vector3(0, -1.6f, 0);
                    spikepartical.transform.DOLocalMoveY(-0.2f, changeTime);
                }
            }
            else
            {
                yield return null;
            }
        }
    }
    /// <summary>
    /// 吊出即时攻击进入区域的坦克
    /// </summary>
    /// <param name="col"></param>
    private void OnTriggerEnter(Collider col)
    {
        // While movement is frozen, entering tanks get no Spikeweed component and no effect.
        if (JoystickInputSystem.noMove)//如果暂定了游戏 禁止触发碰撞
        {
            return;
        }

        if (col.gameObject.layer == LayerCtrl.instance.TankLayer && col.gameObject.GetEntity() != null)
        {
            if (col.gameObject.GetEntity().isEnabled)
            {
                if (!col.gameObject.GetEntity().hasSpikeweed)
                {
                    // Both branches set the same values; Replace is used when the tank already
                    // carries the component.
                    col.gameObject.GetEntity().AddSpikeweed(float.Parse(MyInfoData.getSpikeConfigure().hurt), 1);
                }
                else
                {

                    col.gameObject.GetEntity().ReplaceSpikeweed(float.Parse(MyInfoData.getSpikeConfigure().hurt), 1);
                }
            }

            // A stab effect spawns even for a tank that is not enabled. It is tracked so
            // ClearSpike can remove it early, and it is despawned after 4 seconds anyway.
            GameObject par = PoolManager.Pools["p"].Spawn(Resources.Load<GameObject>(PathManager.stabbed)).gameObject;
            // The effect starts at the tank's position and is parented to it, so it follows the
            // tank.
            par.transform.position = col.gameObject.transform.position;
            spikeparticalTank.Add(par);
            UpdateParticalPosition.SetParent(par, col.transform);
            PoolManager.Pools["p"].Despawn(par.transform, 4f);
        }

    }
    private void OnTriggerStay(Collider other)
    {
        // Any collider whose first child has a MeshRenderer that is turned off clears every
        // tracked effect, whatever its layer.
        if (other != null && other.transform.childCount > 0 && other.transform.GetChild(0).GetComponent<MeshRenderer>() != null && !other.transform.GetChild(0).GetComponent<MeshRenderer>().enabled)
        {
            ClearSpike();
        }
    }
    /// <summary>
    /// 吊出离开区域的坦克
    /// </summary>
    /// <param name="col"></param>
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.layer == LayerCtrl.instance.TankLayer && col.gameObject.GetEntity() != null)
        {
            if (col.gameObject.GetEntity().hasSpikeweed)
            {
                col.gameObject.GetEntity().RemoveSpikeweed();
            }
            if (col.gameObject.GetEntity().hasTankDontMove)
            {
                col.gameObject.GetEntity().ReplaceTankDontMove(false);
            }
            // Every tracked effect is cleared when any tank leaves, including effects attached to
            // other tanks still inside.
            ClearSpike();

        }
    }
    //清理撞击特效
    void ClearSpike()
    {
        if (spikeparticalTank.Count == 0)
        {
            return;
        }
        foreach (var c in spikeparticalTank)
        {
            // Effects already despawned by the timer are inactive and skipped; the list is emptied
            // afterwards either way.
            if (c != null && c.activeSelf)
            {
                PoolManager.Pools["p"].Despawn(c.transform);
            }
        }
        spikeparticalTank.Clear();

    }
}
