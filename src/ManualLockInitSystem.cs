/*
 * Creates the unique manual-lock input entity at startup with its press flag off;
 * ManualLockSystem's group and trigger need this entity.
 */
using Entitas;
using UnityEngine;

public class ManualLockInitSystem :IInitializeSystem
{

    readonly InputContext inputctx;
    InputEntity manualLockEntity;
    public ManualLockInitSystem(Contexts ctx)
    {
        inputctx = ctx.input;
    }

    public void Initialize()
    {

        //加载手动锁定，按为false
        inputctx.isManualLock = true;
        manualLockEntity = inputctx.manualLockEntity;
        manualLockEntity.AddPutDownOn(false);
    }
}
