/*
 * Turns screen taps into a lock request by setting PutDownOn to true on each input entity that has
 * ManualLock and PutDownOn. Start caches that group, subscribes OnClick to EasyTouch touch-up
 * events and adds two listeners to the "Move" joystick. A touch-up on a UI element, or the first
 * one after a joystick move that ended near its start, is ignored.
 */
using UnityEngine;
using Entitas;
using HedgehogTeam.EasyTouch;
using DarkTonic.MasterAudio;
using PathologicalGames;
using System;
using UnityEngine.Events;

public class ManualLockCtrl : MonoBehaviour
{
    InputContext inputctx;
    IGroup<InputEntity> group;
    ETCJoystick joyStick;
    bool isShotOnMove;
    bool isMove;
    DateTime startTime;
    DateTime endTime;
    Vector3 lastJoysticPos;
    float disTime;
    void Start()
    {
        isShotOnMove = false;
        isMove = false;
        inputctx = Contexts.sharedInstance.input;
        group = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.ManualLock, InputMatcher.PutDownOn));
        EasyTouch.On_TouchUp += OnClick;
        joyStick = ETCInput.GetControlJoystick("Move");
        joyStick.onMoveEnd.AddListener(OnMoveEnd);
        joyStick.onMoveStart.AddListener(OnMoveStart);
    }
    void OnMoveEnd()
    {
        // A move that ends where it started (under 0.01 units) counts as a tap on the joystick,
        // whose touch-up then locks nothing.
        if (Vector3.Distance(lastJoysticPos, joyStick.transform.position) < 0.01f)
        {
            isShotOnMove = true;
        }
        else
        {
            isShotOnMove = false;
        }
    }
    void OnMoveStart()
    {
        isMove = true;
        startTime = DateTime.Now;
        // Stores the joystick's position at the start of a move so OnMoveEnd can measure how far
        // it travelled.
        lastJoysticPos = joyStick.transform.position;
        Debug.Log("开始移动:" + startTime);
    }
    void OnClick(Gesture gesture)
    {
        if(isShotOnMove)
        {
            // The flag is cleared by the first touch-up after such a move, so only that one
            // touch-up is skipped.
            isShotOnMove = false;
            return;
        }
        if (gesture.pickedUIElement != null)
        {
            return;
        };
        foreach (var e in group.GetEntities())
        {
            e.ReplacePutDownOn(true);
        }
    }
    void OnDestroy()
    {
        // Removes the static EasyTouch subscription so a destroyed controller is not called on
        // later touches.
        EasyTouch.On_TouchUp -= OnClick;
    }

}
