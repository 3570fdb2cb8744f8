using Entitas;
using UnityEngine;

/// <summary>
/// The camera follows the player's tank: each frame the camera's rig (Camera.main's parent; the
/// shake moves only the camera under it) is put over the tank at the Camera entity's distance. The
/// tutorial places the rig itself (GameCanvasGroupCtrl, GuidanceState.Start).
/// </summary>
public class CameraFollowSystem : IExecuteSystem
{
    IGroup<GameEntity> cameras;
    IGroup<GameEntity> tanks;

    public CameraFollowSystem(Contexts ctx)
    {
        cameras = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Camera, GameMatcher.CameraDistance));
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Position));
    }

    public void Execute()
    {
        Camera camera = Camera.main;
        if (GlobalPersistanceData.isGuidance || camera == null || camera.transform.parent == null)
            return;
        foreach (var c in cameras.GetEntities())
            foreach (var t in tanks.GetEntities())
                if (t.iD.ID == MyInfoData.ID)
                    camera.transform.parent.position = t.position.position + Vector3.up * c.cameraDistance.distance;
    }
}
