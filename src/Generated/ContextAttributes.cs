// What the Entitas code generator would produce for this project (written by hand).
public sealed partial class GameAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute
{
    public GameAttribute() : base("Game") { }
}

public sealed partial class InputAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute
{
    public InputAttribute() : base("Input") { }
}
