/*
 * Moves the local player's tank toward screen-right while the D input is pressed and stops it on
 * release. For each collected input entity, it scans the Tank and ID group for the tank whose ID
 * equals MyInfoData.ID and leaves every other tank untouched. A press sets speed and facing, then
 * applies a one-frame step only if two raycasts find no scene or tank collider ahead.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
//人物移动键盘输入
public class MoveDSystem : ReactiveSystem<InputEntity>
{

    private readonly InputContext ctx;
    IGroup<GameEntity> gameEntities;
    public MoveDSystem (Contexts ctx) :base(ctx.input)
    {
        this.ctx = ctx.input;
        gameEntities = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.ID));
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
			foreach (var tank in gameEntities.GetEntities())
			{
				if(tank.iD.ID==MyInfoData.ID){
					if(e.putDownOn.isTrue){
						tank.ReplaceCurrentSpeed(tank.moveSpeed.speed);
                    tank.ReplaceRotation(Quaternion.LookRotation(WorldDirection.getWorldDirection (0)));
                    // The step is speed divided by FPSCtrl.FPS along a normalized direction, so
                    // speed 6 at 30 FPS moves 0.2 units.
                    Vector3 targetPositionV3= tank.gameObject.gameObject.transform.position+WorldDirection.getWorldDirection (0)*tank.currentSpeed.currentSpeed/FPSCtrl.FPS;
                        // The rays start 0.3 up and half a unit to either side of the transform
                        // and reach one unit beyond the step, so a hit on either edge cancels the
                        // whole move.
                        if (!Physics.Raycast(tank.gameObject.gameObject.transform.position+Vector3.up*0.3f+tank.gameObject.gameObject.transform.right*0.5f, WorldDirection.getWorldDirection (0), 1f+ Vector3.Distance(targetPositionV3, tank.gameObject.gameObject.transform.position), LayerCtrl.instance.SceneMask | LayerCtrl.instance.TankMask)&&!Physics.Raycast(tank.gameObject.gameObject.transform.position+Vector3.up*0.3f-tank.gameObject.gameObject.transform.right*0.5f, WorldDirection.getWorldDirection (0), 1f+ Vector3.Distance(targetPositionV3, tank.gameObject.gameObject.transform.position), LayerCtrl.instance.SceneMask | LayerCtrl.instance.TankMask))
                        {
                            tank.ReplacePosition(targetPositionV3);
                        }


                  }else{
                    tank.ReplaceCurrentSpeed(0f);
                     tank.ReplacePosition(tank.gameObject.gameObject.transform.position);
                  }




				}
			}

        }
    }

    /// <summary>
    /// Releases pass too, which lets the else branch stop the tank.
    /// </summary>
    protected override bool Filter(InputEntity entity)
    {
        return true;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.InputD,InputMatcher.PutDownOn));
    }
}
