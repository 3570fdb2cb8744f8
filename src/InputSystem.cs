/*
 * Each frame turns keyboard state into input-context components. W, A, S and D set a press flag on
 * their unique entities, and Space drives firing for fire input entities paired with tanks by ID.
 * While the tank's fire state is Down, the fire entity's press flag is set and a cooldown in
 * frames restarts each time the previous one runs out. Initialize must run first so the key
 * entities exist with PutDownOn before Execute replaces it.
 */
using Entitas;
using UnityEngine;

public class InputSystem : IInitializeSystem,IExecuteSystem
{
    readonly InputContext ctx;
    readonly GameContext gamectx;
    IGroup<GameEntity> gameEntities;
    IGroup<InputEntity> fireEntities;

    //push到input实体的输入
    InputEntity _inputWEntity;
    InputEntity _inputSEntity;
    InputEntity _inputDEntity;
    InputEntity _inputAEntity;
    InputEntity _inputFireEntity;

    //键盘相关变量
    float time;
    int tick; 


    public InputSystem(Contexts ctx)
    {
        this.ctx = ctx.input;
        this.gamectx = ctx.game;
        gameEntities = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.AttackSpeed)); 
        fireEntities = this.ctx.GetGroup(InputMatcher.AllOf(InputMatcher.InputFire, InputMatcher.InputID)); 
    }

    public void Initialize()
    {
        //用bool值去相应键盘的切换
        ctx.isInputA = true;
        ctx.isInputD = true;
        ctx.isInputS = true;
        ctx.isInputW = true;

        _inputAEntity = ctx.inputAEntity;
        _inputDEntity = ctx.inputDEntity;
        _inputSEntity = ctx.inputSEntity;
        _inputWEntity = ctx.inputWEntity;

        _inputAEntity.AddPutDownOn(false);
        _inputDEntity.AddPutDownOn(false);
        _inputSEntity.AddPutDownOn(false);
        _inputWEntity.AddPutDownOn(false);
    }

    public void Execute()
    {
        updateKey(_inputAEntity, KeyCode.A);
        updateKey(_inputDEntity, KeyCode.D);
        updateKey(_inputSEntity, KeyCode.S);
        updateKey(_inputWEntity, KeyCode.W);

        updateFireKeyAfterFireTime();
    }

    /// <summary>
    /// 键盘事件添加
    /// </summary>
    /// <param name="e"></param>
    /// <param name="code"></param>
    void updateKey(InputEntity e, KeyCode code)
    {
        if (e != null)
        {
            // GetKey is true on every held frame, so the flag is re-set each frame, and only the
            // key-up frame clears it.
            if (Input.GetKey(code))
            {
                e.ReplacePutDownOn(true);
            }

            if (Input.GetKeyUp(code))
            {
                e.ReplacePutDownOn(false);
            }
        }
    }

    void updateFireKeyAfterFireTime()
    {
        foreach (var fire in fireEntities.GetEntities())
        {
            foreach (var tank in gameEntities.GetEntities())
            {
                if(fire.inputID.id==tank.iD.ID)
                {
                    // Cooldown frames are the FPS value times the tank's attack speed, truncated.
                    // For example, 60 FPS and attack speed 0.5 give 30.
                    updateFireKey(fire, tank, KeyCode.Space, (int)(FPSCtrl.FPS*tank.attackSpeed.attackSpeed));
                }
            }
        }
        
    }


    void updateFireKey(InputEntity e,GameEntity tank, KeyCode code, int timer)
    {
        if (e != null)
        {
            // Only the local player's entity reads Space. Other tanks keep their FirePutDown here,
            // but the press and cooldown logic below still runs for them.
            if (e.inputID.id==MyInfoData.ID&&Input.GetKeyDown(code))
            {
                tank.ReplaceFirePutDown(FirePutDownEnum.Down);
            }

            if (e.inputID.id==MyInfoData.ID&&Input.GetKeyUp(code))
            {
                tank.ReplaceFirePutDown(FirePutDownEnum.Up);
            }


            if(tank.firePutDown.putdown==FirePutDownEnum.Down)
            {
                // A new shot starts only at zero cooldown, so holding Space re-fires each time the
                // cooldown expires.
                if (e.coolDown.tick <= 0)
                {
                    e.ReplacePutDownOn(true);
                    e.ReplaceCoolDown(timer);
                    
                }
             }
            // Release clears the press flag but leaves the cooldown running, so a quick re-press
            // cannot fire early.
            if (tank.firePutDown.putdown == FirePutDownEnum.Up)
            {
                e.ReplacePutDownOn(false);                
            }


            // The cooldown counts down from the firing frame itself, so with timer 30 a held key
            // fires every 30 frames. Replace is used so observers see each new tick.
            if(e.coolDown.tick>0)
            {
                e.coolDown.tick--;
                tick = e.coolDown.tick;
                e.ReplaceCoolDown(tick);             
                if(tick<=0)
                {
                    e.coolDown.tick = 0;
                    e.ReplaceCoolDown(0);
                }

            }
        }
             
    }

}
