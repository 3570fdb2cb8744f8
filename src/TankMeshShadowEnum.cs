/// <summary>Tank shadow quality: low = projector, high = mesh shadows.</summary>
public enum TankMeshShadowEnum
{
    low,
    high
}
