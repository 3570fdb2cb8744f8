/*
 * Copies each AI character's scene transform onto the AI tank entity with the same ID, so the tank
 * entity follows its character. Initialize must run before Execute, because the groups are only
 * built there.
 */
using Entitas;
using UnityEngine;
public class AICharacterMoveSystem : IInitializeSystem,IExecuteSystem {
    private Contexts ctx;
    private IGroup<GameEntity> aiTanks;
    private IGroup<GameEntity> aiCharacters;

    /// <summary>
    /// Reused scratch vector that holds the matched character's position with height forced to 0.
    /// </summary>
    private Vector3 position=Vector3.zero;

    public AICharacterMoveSystem(Contexts ctx)
    {
        this.ctx = ctx;
    }

    public void Initialize()
    {
        aiTanks = ctx.game.GetGroup(GameMatcher.AllOf( GameMatcher.AI, GameMatcher.Tank));
        aiCharacters = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.AI, GameMatcher.Character));
    }

    public void Execute()
    {
        foreach (var c in aiCharacters.GetEntities())
        {
            foreach (var e in aiTanks.GetEntities())
            {
                // Every character is checked against every tank, so the cost grows with both
                // counts.
                if (e.iD.ID == c.iD.ID)
                {
                    position = c.gameObject.gameObject.transform.position;
                    position.y = 0;
                    // Moves under 0.025 units that do not turn are ignored, so standing tanks don't
                    // fire Replace events every frame.
                    if (Vector3.Distance(position, e.position.position) >= 0.025f || e.rotation.rotation != c.gameObject.gameObject.transform.rotation)
                    {
                        e.ReplacePosition(position);
                        e.ReplaceRotation(c.gameObject.gameObject.transform.rotation);
                    }
                }
            }
        }
    }
}
