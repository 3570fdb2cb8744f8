// What the Entitas code generator would produce for this project (written by hand).
public sealed partial class GameContext : Entitas.Context<GameEntity>
{
    public GameContext() : base(GameComponentsLookup.TotalComponents, () => new GameEntity()) { }
}
