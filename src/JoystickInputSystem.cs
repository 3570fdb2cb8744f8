/*
 * Feeds movement direction into the unique joystick-move input entity from the on-screen "Move"
 * joystick and from the W/S/A/D keys, setting its press flag and direction on each move.
 * Initialize creates the entity, registers the joystick and game-over listeners, and puts the
 * joystick on the left or right according to the left-handed setting. When a drag ends near the
 * left screen edge while pointing left, the last direction is replayed each frame until another
 * drag end or game over clears it.
 */
using Entitas;
using UnityEngine;

/// <summary>
/// 键盘方向输入
/// </summary>
public class JoystickInputSystem:IInitializeSystem,IExecuteSystem
{
    bool isMove = false;
    /// <summary>
    /// Move ignores every direction while this is true; Initialize resets it to false.
    /// </summary>
    public static bool noMove= false;    //是否禁止移动
	readonly InputContext ctx;
    InputEntity joystickMoveInputEntity;
    
	ETCJoystick joyStick;
    IGroup<GameEntity> gameEntities;
    Vector2 lastDir;

    bool isContinueMove;

    public JoystickInputSystem(Contexts ctx)
    {
        this.ctx = ctx.input;
    }


    public void Initialize()
    {
        isContinueMove = false;
        ctx.isJoystickInputMove = true;
        noMove = false;
        joystickMoveInputEntity = ctx.joystickInputMoveEntity;
        joyStick = ETCInput.GetControlJoystick("Move");
        joystickMoveInputEntity.AddJoyStickDirection(Vector2.zero);
        joystickMoveInputEntity.AddPutDownOn(false);

        GameEvent.evtGameOver.AddListener(OnGameOver);
        // Without this joystick control, only the keyboard keys can move.
        if (joyStick != null)
        {
            
            if (!GlobalPersistanceData.Instance.UseLeftHanded)
                joyStick.joystickArea = ETCJoystick.JoystickArea.Left;
            else
                joyStick.joystickArea = ETCJoystick.JoystickArea.Right;

			joyStick.onMove.AddListener(Move);
            joyStick.onMoveEnd.AddListener(MoveEnd);
        }
       
    }

    public void Execute()
    {
        // A replayed direction is sent first. Then at most one key direction, checked in the order
        // W, S, A, D, replaces it as the latest in the same frame.
        if(isContinueMove)
        {
            Move(lastDir);
        }

        //手机键盘测试用input
        if (Input.GetKey(KeyCode.W))
        {
            Move(Vector2.up);
        }
        else if (Input.GetKey(KeyCode.S))
        {
            Move(Vector2.down);
        }
        else if (Input.GetKey(KeyCode.A))
        {
            Move(Vector2.left);
        }
        else if (Input.GetKey(KeyCode.D))
        {
            Move(Vector2.right);
        }
        

    }


    void Move(Vector2 v)
    {
        // 游戏结束，不要让摇杆远程控制我。
        if ((GameOverUIController.instance != null && GameOverUIController.instance.inGameOver) || noMove)
            return;
        
        // The guidance start-move event fires once per system instance, on the first accepted move
        // while guidance is on.
        if (!isMove&&GlobalPersistanceData.isGuidance)
        {
            GameEvent.evtGameGuidance.Invoke(GuidanceState.StartMove);
            isMove = true;
        }

        joystickMoveInputEntity.ReplacePutDownOn(true);
        lastDir = v;
        joystickMoveInputEntity.ReplaceJoyStickDirection(v);
    }


    void MoveSpeed(Vector2 v)
    {
        Debug.LogError(v);
        Debug.LogError(v.magnitude);
    }

    void MoveEnd()
    {
        Debug.Log("移动方向："+joystickMoveInputEntity.joyStickDirection.direction+"  "+Input.mousePosition.x);
        // Continuing needs pointer x under 30 pixels and a leftward last direction; the press flag
        // then stays true.
        if (Input.mousePosition.x < 30 && joystickMoveInputEntity.joyStickDirection.direction.x < 0)
        {
            isContinueMove = true;
            Debug.Log("继续移动");
            return;
        }
        isContinueMove = false;
        joystickMoveInputEntity.ReplacePutDownOn(false);
    }

    void OnGameOver(GameOverOperationType _)
    {
        isContinueMove = false;
        joystickMoveInputEntity.ReplacePutDownOn(false);
    }



}
