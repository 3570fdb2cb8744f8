using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Skin id of a tank (a number as text).
/// </summary>
[Game]
public class TankSkinIDComponent : IComponent
{
    public string tankSkinID;
}
