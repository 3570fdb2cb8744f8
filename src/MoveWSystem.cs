/*
 * Moves the local player's tank toward screen-up while the W input is pressed and stops it on
 * release. Each collected input entity is matched against the Tank and ID group, and only the tank
 * whose ID equals MyInfoData.ID changes. A press sets speed and facing, then applies a one-frame
 * step only if two raycasts find no scene or tank collider in the way.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
//人物移动键盘输入
public class MoveWSystem : ReactiveSystem<InputEntity>
{

    private readonly InputContext ctx;
    IGroup<GameEntity> gameEntities;
    public MoveWSystem (Contexts ctx) :base(ctx.input)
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
                    tank.ReplaceRotation(Quaternion.LookRotation(WorldDirection.getWorldDirection(2)));
                    // The step length is speed over FPSCtrl.FPS on a normalized direction; for
                    // example, speed 6 at 30 FPS gives 0.2 units.
                    Vector3 targetPositionV3= tank.gameObject.gameObject.transform.position+WorldDirection.getWorldDirection (2)*tank.currentSpeed.currentSpeed/FPSCtrl.FPS;
                        // Two rays start 0.3 up and half a unit to either side of the transform
                        // and reach one unit beyond the step, and a hit on either ray cancels the
                        // move.
                        if (!Physics.Raycast(tank.gameObject.gameObject.transform.position+Vector3.up*0.3f+tank.gameObject.gameObject.transform.right*0.5f, WorldDirection.getWorldDirection (2), 1f+ Vector3.Distance(targetPositionV3, tank.gameObject.gameObject.transform.position), LayerCtrl.instance.SceneMask | LayerCtrl.instance.TankMask)&&!Physics.Raycast(tank.gameObject.gameObject.transform.position+Vector3.up*0.3f-tank.gameObject.gameObject.transform.right*0.5f, WorldDirection.getWorldDirection (2), 1f+ Vector3.Distance(targetPositionV3, tank.gameObject.gameObject.transform.position), LayerCtrl.instance.SceneMask | LayerCtrl.instance.TankMask))
                        {
                            tank.ReplacePosition(targetPositionV3);
                        }



                    }else{
                    // On release, speed is zeroed and Position is reset to where the transform is.
                    tank.ReplaceCurrentSpeed(0f);
                    tank.ReplacePosition(tank.gameObject.gameObject.transform.position);
                    }


				}
			}

        }
    }

    protected override bool Filter(InputEntity entity)
    {
        return true;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.InputW,InputMatcher.PutDownOn));
    }
}
