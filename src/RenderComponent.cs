using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A tank is drawn (seen).
/// </summary>
[Game]
public class RenderComponent : IComponent
{
    public bool isRender;
}
