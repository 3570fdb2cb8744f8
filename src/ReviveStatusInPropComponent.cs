using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Revive offer state of the prop UI.
/// </summary>
[Game]
public class ReviveStatusInPropComponent : IComponent
{
    public bool value;
}
