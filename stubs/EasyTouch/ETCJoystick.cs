// Stand-in for EasyTouch Controls (ETCInput, ETCJoystick) (not the real library): a joystick is a
// component that registers under its GameObject's name when it wakes; ETCInput.GetControlJoystick
// finds it (null when none has that name). No touch tracking: the host drives it through the
// host-only HostMove/HostEnd, and onMove fires every frame while it is held off-centre. While held,
// the joystick's transform follows the finger (60 pixels at full axis); on release it goes back.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public static class ETCInput
{
    internal static readonly List<ETCJoystick> joysticks = new List<ETCJoystick>();

    static ETCInput() { EngineHost.OnReset += joysticks.Clear; }

    public static ETCJoystick GetControlJoystick(string ctrlName)
    {
        joysticks.RemoveAll(j => j == null);
        return joysticks.Find(j => j.name == ctrlName);
    }
}

public class ETCJoystick : MonoBehaviour
{
    public enum JoystickArea { UserDefined, FullScreen, Left, Right, UpperLeft, UpperRight, BottomLeft, BottomRight }

    [System.Serializable] public class OnMoveStartHandler : UnityEvent { }
    [System.Serializable] public class OnMoveHandler : UnityEvent<Vector2> { }
    [System.Serializable] public class OnMoveEndHandler : UnityEvent { }

    public JoystickArea joystickArea = JoystickArea.UserDefined;
    public OnMoveStartHandler onMoveStart = new OnMoveStartHandler();
    public OnMoveHandler onMove = new OnMoveHandler();
    public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();

    bool held;
    Vector2 axis;
    Vector3 rest;

    void Awake() { ETCInput.joysticks.Add(this); }

    void OnDestroy()
    {
        ETCInput.joysticks.Remove(this);
        EngineHost.FrameTick -= Tick;
    }

    void Tick()
    {
        if (this == null) { EngineHost.FrameTick -= Tick; return; }
        if (held && axis != Vector2.zero) onMove.Invoke(axis);
    }

    /// <summary>Host-only (not ETC API): holds the stick at axis (x, y in -1..1). The first call after
    /// a release fires onMoveStart; onMove then fires every frame while held.</summary>
    public void HostMove(Vector2 axis)
    {
        this.axis = axis;
        // The finger on the stick, in the lower left where the stick sits: the mouse follows it.
        Input.mouse = new Vector3(Screen.width * 0.15f + axis.x * 60, Screen.height * 0.3f + axis.y * 60, 0);
        if (!held)
        {
            held = true;
            rest = transform.position;
            EngineHost.FrameTick -= Tick;
            EngineHost.FrameTick += Tick;
            onMoveStart.Invoke();
        }
        transform.position = rest + new Vector3(axis.x, axis.y, 0) * 60;
    }

    /// <summary>Host-only (not ETC API): releases the stick; fires onMoveEnd.</summary>
    public void HostEnd()
    {
        if (!held) return;
        held = false;
        axis = Vector2.zero;
        EngineHost.FrameTick -= Tick;
        onMoveEnd.Invoke();
        transform.position = rest;
    }
}
