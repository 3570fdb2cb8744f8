using Entitas;
using UnityEngine;

/// <summary>
/// AI tanks roam their area: once an AI character has reached its target, the target moves to a
/// random ground point within the AI's radius of it, and the character's AIPath drives there at the
/// tank's move speed while TestCtrl lets the AI move and the tank is alive.
/// </summary>
public class AIAreaMoveSystem : IInitializeSystem, IExecuteSystem
{
    private Contexts ctx;
    private IGroup<GameEntity> aiTanks;

    public AIAreaMoveSystem(Contexts ctx)
    {
        this.ctx = ctx;
    }

    public void Initialize()
    {
        aiTanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.AI, GameMatcher.Tank, GameMatcher.AITarget, GameMatcher.AIConfigure));
    }

    public void Execute()
    {
        foreach (var e in aiTanks.GetEntities())
        {
            if (!e.hasCharacterMove || !e.characterMove.value.hasGameObject)
            {
                continue;
            }
            AIPath path = e.characterMove.value.gameObject.gameObject.GetComponent<AIPath>();
            path.canMove = TestCtrl.instance != null && TestCtrl.instance.ai移动 && !e.noHealth.noHealth;
            if (e.hasMoveSpeed)
            {
                path.speed = e.moveSpeed.speed;
            }
            Vector3 position = path.transform.position;
            if (Vector3.Distance(position, e.aITarget.targetT.position) < 1f)
            {
                Vector2 step = Random.insideUnitCircle * e.aIConfigure.radius;
                float x = GlobalPersistanceData.xlength / 2 - 2.5f;
                float z = GlobalPersistanceData.ylength / 2 - 2.5f;
                e.aITarget.targetT.position = new Vector3(Mathf.Clamp(position.x + step.x, -x, x), 0, Mathf.Clamp(position.z + step.y, -z, z));
            }
        }
    }
}
