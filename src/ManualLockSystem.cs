/*
 * Whenever the manual-lock entity's press flag is replaced and is true, casts a ray from the main
 * camera through the pointer and records the hit on that entity. A rendered enemy tank becomes the
 * IsLock target, which ManualLockCastSystem reacts to. A point on the scene layer becomes
 * IsLockNull, which ManualLockNullSystem reacts to.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class ManualLockSystem : ReactiveSystem<InputEntity>
{
    readonly InputContext inputctx;
    readonly GameContext gamectx;
    InputEntity manualLockEntity;
    IGroup<InputEntity> group;
    IGroup<GameEntity> tanks;
    RaycastHit hit;
    Ray ray;

    public ManualLockSystem(Contexts ctx) : base(ctx.input)
    {
        inputctx = ctx.input;
        gamectx = ctx.game;

        group = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.ManualLock,InputMatcher.PutDownOn));
    }

    protected override void Execute(List<InputEntity> entities)
    {
        // The entity is taken from the group rather than the collected list, so the cast runs once
        // per batch; the field keeps the last one found across frames.
        foreach(var e in group.GetEntities())
        {
            manualLockEntity = e;
        }

        if (manualLockEntity == null)
        {
            return;
        }
        // 兼容移动坦克引起的锁定点变化
        if (Input.touchCount > 1)
        {
            // With several touches the newest touch aims, so another finger on screen, such as one
            // moving the tank, does not decide the lock.
            ray = Camera.main.ScreenPointToRay(Input.GetTouch(Input.touchCount - 1).position);
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }

        // The ray reaches up to 1000 units and tests only tank and scene layers; the nearest hit
        // decides, so a tank in front of the ground takes precedence.
        if (Physics.Raycast(ray, out hit, 1000,LayerCtrl.instance.TankMask|LayerCtrl.instance.SceneMask))
        {

            // The local player's own tank and tanks that are not rendered are ignored.
            if (hit.collider != null && hit.collider.gameObject.layer == LayerCtrl.instance.TankLayer
                && hit.collider.gameObject.GetEntity().iD.ID != MyInfoData.ID
                &&hit.collider.gameObject.GetEntity().render.isRender)
            {
                if (!manualLockEntity.hasIsLock)
                {
                    manualLockEntity.AddIsLock(hit.collider.gameObject.GetEntity());
                }
                else
                {
                    manualLockEntity.ReplaceIsLock(hit.collider.gameObject.GetEntity());
                }
            }

            // Scene hits store the exact world point, including its height.
            if (hit.collider != null && hit.collider.gameObject.layer == LayerCtrl.instance.SceneLayer)
            {
                if (!manualLockEntity.hasIsLockNull)
                {
                    manualLockEntity.AddIsLockNull(hit.point);
                }
                else 
                {
                    manualLockEntity.ReplaceIsLockNull(hit.point);
                }
            }
        }

    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.putDownOn.isTrue;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.ManualLock,InputMatcher.PutDownOn));
    }
}
