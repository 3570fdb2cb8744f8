using Entitas;

/// <summary>
/// Grass hides tanks from the player: a tank in grass (InGrass id not 0) is not rendered unless the
/// player's tank is in the same grass. The player's own tank stays rendered (TankCtrl.inGrass draws
/// it at half opacity). Render is replaced only when it changes, for TankCtrl's RenderUpdate.
/// </summary>
public class GrassRenderSystem : IExecuteSystem
{
    IGroup<GameEntity> tanks;

    public GrassRenderSystem(Contexts ctx)
    {
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.InGrass, GameMatcher.Render));
    }

    public void Execute()
    {
        int grass = 0;
        foreach (var e in tanks.GetEntities())
            if (e.iD.ID == MyInfoData.ID) grass = e.inGrass.id;
        foreach (var e in tanks.GetEntities())
        {
            bool render = e.iD.ID == MyInfoData.ID || e.inGrass.id == 0 || e.inGrass.id == grass;
            if (e.render.isRender != render)
                e.ReplaceRender(render);
        }
    }
}
