/*
 * Detonates a mine when a tank whose ID differs from the mine entity's ID touches it. It spawns an
 * effect and a sound and queues damage for nearby tanks. Bomb marks the mine's entity as destroyed
 * first, so later trigger entries fail the isDestroy check. RaycastHurt finds tank-layer colliders
 * within the mine's radius and appends a negative health change to each non-invincible tank's
 * UpdateHealth list, scaled by damDown when present. It then records the mine as the one that
 * caused the hurt.
 */
using PathologicalGames;
using UnityEngine;
using DarkTonic.MasterAudio;
using System.Collections.Generic;

public class MineCtrl : MonoBehaviour
{
    public GameObject ps;
    int id;
    GameEntity tankEntity;
    private void OnEnable()
    {
    }
    private void OnDisable()
    {
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.HasEntity() && col.gameObject.GetEntity().isTank && col.gameObject.GetEntity().iD.ID != gameObject.GetEntity().iD.ID && !gameObject.GetEntity().isDestroy)
        {
            Bomb();
        }
    }

    public void Bomb()
    {
        // Set before the effects and damage, so further OnTriggerEnter calls on this mine do
        // nothing.
        gameObject.GetEntity().isDestroy = true;
        PlayEffect();
        RaycastHurt();
    }
    void PlayEffect()
    {
        // The effect and the sound are both placed 0.15 units above the mine.
        PoolManager.Pools["p"].Spawn(ps, transform.position + Vector3.up * 0.15f, Quaternion.identity);
        MasterAudio.PlaySound3DAtVector3AndForget("小爆炸", transform.position + Vector3.up * 0.15f, GlobalPersistanceData.Instance.SFXVolume);
    }
    void RaycastHurt()
    {
        // The radius comes from the mine entity's mineValue.r. The check below also excludes tanks
        // whose ID equals the mine's ID, so that tank takes no damage.
        Collider[] col = Physics.OverlapSphere(transform.position, gameObject.GetEntity().mineValue.r, LayerCtrl.instance.TankMask);
        foreach (var x in col)
        {
            if (x.gameObject.layer == LayerCtrl.instance.TankLayer && x.gameObject.GetEntity().iD.ID != gameObject.GetEntity().iD.ID)
            {
                tankEntity = x.gameObject.GetEntity();
                if(!tankEntity.isInvincible)
                {

                    List<UpdateHealthObject> updateHealthList = null;
                    // Reuses the tank's existing update list when it has one, so entries already
                    // queued are kept. Otherwise it starts a new list.
                    if (x.gameObject.GetEntity().hasUpdateHealth)
                    {
                        if (tankEntity.updateHealth.updateHealthList != null)
                        {
                            updateHealthList = tankEntity.updateHealth.updateHealthList;
                        }
                        else
                        {
                            updateHealthList = new List<UpdateHealthObject>();
                        }
                    }
                    else
                    {
                        updateHealthList = new List<UpdateHealthObject>();
                    }
                    UpdateHealthObject updateHealthObject = new UpdateHealthObject();
                    updateHealthObject.attackID = gameObject.GetEntity().iD.ID;
                    updateHealthObject.updateType = UpdateHealthType.mine;
                    if(tankEntity.hasDamDown)
                    {
                        // Damage is stored as a negative health change. For example, hurtValue 100
                        // with damDown 0.5 gives health -50.
                        updateHealthObject.health = -gameObject.GetEntity().mineValue.hurtValue * tankEntity.damDown.value;
                    }
                    else
                    {
                        updateHealthObject.health = -gameObject.GetEntity().mineValue.hurtValue;
                    }
                    updateHealthList.Add(updateHealthObject);
                    tankEntity.ReplaceUpdateHealth(updateHealthList);
                    // Records the mine entity's name and ID as the source of the hit.
                    tankEntity.ReplaceHurtByWho(gameObject.GetEntity().name.name, gameObject.GetEntity().iD.ID);
                }
            }
        }
    }
    void DestroyMyself()
    {
        // Returns this object to the "p" pool, the same pool the explosion effect is spawned from.
        PoolManager.Pools["p"].Despawn(gameObject.transform);
    }
}
