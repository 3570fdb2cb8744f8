/*
 * Drives the local player's tank from joystick input. While the stick is held, it turns the tank
 * toward the stick and moves the tank's character through its CharacterController. On release, it
 * zeroes the speed and resyncs the position. It only acts on the tank whose ID equals
 * MyInfoData.ID, and only while its health is above zero and it isn't flagged to stay still. The
 * entity position is read before that frame's Move, so it trails the controller by one step.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
public class JoystickMoveSystem : ReactiveSystem<InputEntity> {
    private IGroup<GameEntity> gameEntities;
    private IGroup<GameEntity> characterEntities;
    private float speed;
    private Vector3 direction;
    private Vector3 nextPosition;
    private RaycastHit hit;

    /// <summary>
    /// Cached on the first held input and reused after that; while the character object is missing
    /// it stays null and no movement happens.
    /// </summary>
    private CharacterController characterCtrl;

    public JoystickMoveSystem(Contexts ctx) : base(ctx.input) {
        gameEntities = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.ID, GameMatcher.Tank));
        characterEntities = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Character));
    }
    protected override void Execute(List<InputEntity> entities)
    {
        foreach (InputEntity e in entities)
        {
            foreach (GameEntity game in gameEntities.GetEntities())
            {
                if (game.iD.ID == MyInfoData.ID)
                {
                    if(game.currentHealth.currentHealth>0 && !game.tankDontMove.value)
                    {
                        if (e.putDownOn.isTrue && game.characterMove.value.hasGameObject && game.hasGameObject)
                        {
                            if (characterCtrl == null)
                            {
                                GameObject character = game.characterMove.value.gameObject.gameObject;

                                if (character != null)
                                {
                                    characterCtrl = character.GetComponent<CharacterController>();

                                    // Snapping the controller to the entity's stored pose on first
                                    // use keeps the two from starting apart.
                                    characterCtrl.gameObject.transform.position = game.position.position;
                                    characterCtrl.gameObject.transform.rotation = game.rotation.rotation;
                                }
                            }

                            direction = WorldDirection.getWorldDirection(e.joyStickDirection.direction);

                            game.ReplaceRotation(Quaternion.LookRotation(direction));
                            speed = game.moveSpeed.speed;

                            game.ReplaceCurrentSpeed(speed);

                            if (characterCtrl != null)
                            {

                                // If the controller has risen above half its height, it is pushed
                                // back down to y = 0.
                                if (characterCtrl.transform.position.y > characterCtrl.height / 2f)
                                {
                                    characterCtrl.transform.position = new Vector3(characterCtrl.transform.position.x, 0, characterCtrl.transform.position.z);
                                }

                                game.ReplacePosition(new Vector3(characterCtrl.transform.position.x, 0, characterCtrl.transform.position.z));
                                // Each call steps speed / FPS along the tank object's forward, so
                                // 6 / 30 moves 0.2 units.
                                characterCtrl.Move(game.gameObject.gameObject.transform.forward * speed / FPSCtrl.FPS);
                            }

                        
                        }
                        else if (!e.putDownOn.isTrue)
                        {
                            // On release, speed drops to 0 and the entity position resyncs to
                            // where the tank object actually is.
                            game.ReplaceCurrentSpeed(0);
                            game.ReplacePosition(game.gameObject.gameObject.transform.position);
                        }
                    }
                   

                }
            }
        }
    }

    protected override bool Filter(InputEntity entity) {
        return entity.hasPutDownOn;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.JoystickInputMove,InputMatcher.PutDownOn));

    }
}
