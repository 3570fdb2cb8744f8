/*
 * Sets up the unique fire-button input entity once. Each frame it copies the cooldown tick and the
 * pressed flag from the fire input entity whose ID matches the local player's ID onto that button
 * entity. Initialize must run before Execute, because Execute replaces components that Initialize
 * adds.
 */
using Entitas;
using UnityEngine;

/// <summary>
/// 发射按钮System
/// </summary>
public class FireButtonSystem : IInitializeSystem, IExecuteSystem {

    readonly InputContext ctx;
    readonly GameContext gamectx;
    InputEntity FireButtonEntity;
    UnityEngine.UI.Button fireBtn;

    IGroup<GameEntity> gameEntities;

    //collection of input entities containing te FireComponent    
    IGroup<InputEntity> fireEntities;

    public FireButtonSystem(Contexts ctx) {        
        this.ctx = ctx.input;
        this.gamectx = ctx.game;

        gameEntities = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.AttackSpeed));  
        fireEntities = this.ctx.GetGroup(InputMatcher.AllOf(InputMatcher.InputFire));

    }

    public void Initialize()
    {
        // Setting the unique flag creates the single fire-button entity that the next line reads
        // back.
        ctx.isFireButton = true;
        FireButtonEntity = ctx.fireButtonEntity;
        FireButtonEntity.AddPutDownOn(false);
        FireButtonEntity.AddCoolDown(0);
    }

    public void Execute()
    {
        //加载发射按钮到设置攻击间隔
        foreach(var e in fireEntities.GetEntities())
        {
            // Only the entity with the local player's ID is mirrored, and the loop stops at the
            // first match, so later entities with the same ID are ignored.
            if(e.inputID.id == MyInfoData.ID)
            {
                FireButtonEntity.ReplaceCoolDown(e.coolDown.tick);
                FireButtonEntity.ReplacePutDownOn(e.putDownOn.isTrue);
                break;
            }
            
        }

    }
}
