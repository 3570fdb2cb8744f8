using System.Collections.Generic;
using Entitas;

/// <summary>
/// Creates one input entity per pickup kind (health, multi-exp, magnet and the five prop
/// modules) and presses them all once a second; each Create* system then adds a pickup while its
/// kind is below the configured maxCount, so the map refills up to that count.
/// </summary>
public class PropInputSystem : IInitializeSystem, IExecuteSystem
{
    readonly InputContext ctx;
    List<InputEntity> propInputs = new List<InputEntity>();
    int tick;

    public PropInputSystem(Contexts ctx)
    {
        this.ctx = ctx.input;
    }

    /// <summary>
    /// Runs on every match start, after the previous match's input entities were destroyed.
    /// </summary>
    public void Initialize()
    {
        propInputs.Clear();
        for (int i = 0; i < 8; i++)
        {
            InputEntity e = ctx.CreateEntity();
            e.AddPutDownOn(false);
            propInputs.Add(e);
        }
        propInputs[0].isBloodInput = true;
        propInputs[1].isMExpInput = true;
        propInputs[2].isMagnetInput = true;
        propInputs[3].isHealthPropModleInput = true;
        propInputs[4].isGrassPropModleInput = true;
        propInputs[5].isMinePropModleInput = true;
        propInputs[6].isMoreAttackPropModleInput = true;
        propInputs[7].isBramblesPropModleInput = true;
        tick = 0;
    }

    public void Execute()
    {
        // The first press comes at once, then one every FPSCtrl.FPS frames (a second).
        if (tick-- > 0)
            return;
        tick = FPSCtrl.FPS - 1;
        foreach (var e in propInputs)
        {
            e.ReplacePutDownOn(true);
        }
    }
}
