using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Gives each new tank entity its view, the prefab named by Prefab (tank1..tank7), and its
/// character entity the object with the CharacterController that moves it; an AI character also
/// gets an AIPath heading for the tank's AITarget.
/// </summary>
public class CreateTankViewSystem : ReactiveSystem<GameEntity>
{
    public CreateTankViewSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            GameObject tank = Object.Instantiate(Resources.Load<GameObject>(e.prefab.prefabName), e.position.position, e.rotation.rotation);
            // TankCtrl.Start filters on its id and reads the entity through the link, so both are
            // set here, before its first frame.
            tank.GetComponent<TankCtrl>().setId(e.iD.ID);
            tank.LinkEntity(e);

            GameEntity character = e.characterMove.value;
            GameObject characterGo = new GameObject(e.iD.ID + "character");
            characterGo.layer = LayerMask.NameToLayer("Character");
            characterGo.transform.position = character.position.position;
            characterGo.transform.rotation = e.rotation.rotation;
            characterGo.AddComponent<CharacterController>();
            if (character.isAI)
            {
                characterGo.AddComponent<AIPath>().target = e.aITarget.targetT;
            }
            characterGo.LinkEntity(character);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isTank && entity.hasPrefab && entity.hasCharacterMove && !entity.hasGameObject;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Prefab));
    }
}
