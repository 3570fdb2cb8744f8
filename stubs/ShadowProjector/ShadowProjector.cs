// Stand-in for Fast Shadow Projector (ShadowProjector, GlobalProjectorManager; not the real asset):
// no shadows drawn; the settings the game sets are held.
using UnityEngine;

public class ShadowProjector : MonoBehaviour
{
    public int GlobalShadowResolution { get; set; }
    public GlobalProjectorManager.ProjectionCulling GlobalShadowCullingMode { get; set; }
}

public class GlobalProjectorManager : MonoBehaviour
{
    public enum ProjectionCulling { None, ProjectorBounds, ProjectionVolumeBounds }
}
