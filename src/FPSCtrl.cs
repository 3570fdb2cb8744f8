using UnityEngine;

/// <summary>
/// Frame rate of the fixed-step logic: config seconds times FPS give frame ticks.
/// </summary>
public static class FPSCtrl
{
    public static int FPS = 30;

    /// <summary>Lerp multiplier that keeps per-frame smoothing steady: 1 at the target frame rate.</summary>
    public static float lerpValue
    {
        get { return Time.deltaTime * FPS; }
    }
}
