using Entitas;

/// <summary>
/// The HighLevel (time-limit) round timer: once the player's tank is in, a PropCtrl entity counts
/// GameOverUIController.propTime seconds down in frames (PropUICtrl shows it as mm:ss); at 0 the
/// round ends with a GameOver entity for the player, as HealthSystem makes one in other modes.
/// </summary>
public class PropCtrlTimeSystem : IExecuteSystem
{
    GameContext game;
    IGroup<GameEntity> timers;
    IGroup<GameEntity> tanks;

    public PropCtrlTimeSystem(Contexts ctx)
    {
        game = ctx.game;
        timers = game.GetGroup(GameMatcher.AllOf(GameMatcher.PropCtrl, GameMatcher.PropCtrlCurrentTime));
        tanks = game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank));
    }

    public void Execute()
    {
        if (GlobalPersistanceData.CurrentGameMode != GlobalPersistanceData.GameMode.HighLevel)
            return;
        GameEntity player = null;
        foreach (var t in tanks.GetEntities())
            if (t.iD.ID == MyInfoData.ID && !t.isDestroy) player = t;
        if (player == null)
            return;
        if (timers.count == 0)
        {
            GameEntity timer = game.CreateEntity();
            timer.isPropCtrl = true;
            timer.AddPropCtrlCurrentTime(GameOverUIController.propTime * FPSCtrl.FPS);
            return;
        }
        foreach (var e in timers.GetEntities())
        {
            if (e.propCtrlCurrentTime.cd <= 0)
                continue;
            e.ReplacePropCtrlCurrentTime(e.propCtrlCurrentTime.cd - 1);
            if (e.propCtrlCurrentTime.cd == 0)
            {
                GameEntity over = game.CreateEntity();
                over.isGameOver = true;
                over.AddName(string.Empty);
                over.AddScore(player.score.score);
                over.AddLevel(player.level.Level);
            }
        }
    }
}
