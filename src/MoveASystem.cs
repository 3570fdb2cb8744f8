/*
 * Moves the local player's tank one step per input in a fixed world direction while A is held, and
 * stops it on release. A step is blocked unless two rays, cast from either side of the tank, find
 * no scene or tank collider ahead.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
public class MoveASystem : ReactiveSystem<InputEntity> {
    private readonly InputContext ctx;
    private IGroup<GameEntity> gameEntities;

    public MoveASystem(Contexts ctx) : base(ctx.input) {
        this.ctx = ctx.input;
        gameEntities = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.ID,GameMatcher.Tank));
    }
    protected override void Execute(List<InputEntity> entities)
    {
        foreach (InputEntity e in entities)
        {
            foreach (GameEntity game in gameEntities.GetEntities())
            {
                if (game.iD.ID == MyInfoData.ID)
                {
                    if (e.putDownOn.isTrue)
                    {
                        // The tank is turned even when the step below is blocked.
                        game.ReplaceRotation(Quaternion.LookRotation(WorldDirection.getWorldDirection(1)));

                        game.ReplaceCurrentSpeed(game.moveSpeed.speed);

						// Step length is currentSpeed / FPS, so 6 / 30 gives 0.2 units.
						Vector3 nextPosition=game.gameObject.gameObject.transform.position+WorldDirection.getWorldDirection(1)*game.currentSpeed.currentSpeed/FPSCtrl.FPS;

						// The rays start 0.3 up and 0.5 to each side and reach 1 unit past the
						// step, which is 1.2 in the example above. This stops the tank short of
						// obstacles.
						if(!Physics.Raycast(game.gameObject.gameObject.transform.position+Vector3.up*0.3f+game.gameObject.gameObject.transform.right*0.5f,WorldDirection.getWorldDirection(1),1+Vector3.Distance(nextPosition,game.gameObject.gameObject.transform.position),LayerCtrl.instance.SceneMask|LayerCtrl.instance.TankMask) 
							&& !Physics.Raycast(game.gameObject.gameObject.transform.position+Vector3.up*0.3f-game.gameObject.gameObject.transform.right*0.5f,WorldDirection.getWorldDirection(1),1+Vector3.Distance(nextPosition,game.gameObject.gameObject.transform.position),LayerCtrl.instance.SceneMask|LayerCtrl.instance.TankMask)
							)
						{

							game.ReplacePosition(nextPosition);
						}
						
                    }else {

                        // On release, speed goes to 0 and the entity position resyncs to the tank
                        // object.
                        game.ReplaceCurrentSpeed(0);
                        game.ReplacePosition(game.gameObject.gameObject.transform.position);
                    }
                }
            }
        }
    }

    protected override bool Filter(InputEntity entity) {
        return true;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.InputA,InputMatcher.PutDownOn));

    }
}
