using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Name of the prefab the view is made from.
/// </summary>
[Game]
public class PrefabComponent : IComponent
{
    public string prefabName;
}
