using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Kind of shell a tank fires or a shell is.
/// </summary>
[Game]
public class ShellTypeComponent : IComponent
{
    public ShellTypeEnum shelltype;
}
