/*
 * Keeps one tank's GameObject in step with its Entitas game entity, turning component changes into
 * movement, visuals, audio and UI. Start subscribes handlers to many game-context groups. GetGroup
 * hands back the shared group for a matcher, so every TankCtrl hears about every tank, and most
 * handlers first check that the entity's ID equals this controller's id. Handlers mostly store
 * targets or flags, such as direction, targetScale, hurtMatValue, shieldMatValue and the
 * range-ring fields. Update then eases the transform and fades the material effects toward those
 * values each frame. setId has to run before Start, because Start reads id to create the input
 * fire entity and to decide whether to add the local-player-only subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using DarkTonic.MasterAudio;
using DG.Tweening;
using Entitas;
using PathologicalGames;
using UnityAnalytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TankCtrl : MonoBehaviour
{
    /// <summary>
    /// Both contexts come from Contexts.sharedInstance in Start. OnDestroy uses ctx again to look
    /// up the same groups and remove the handlers.
    /// </summary>
    private GameContext ctx;
    private InputContext inputctx;

    /// <summary>
    /// Tanks that have Position, Rotation and Scale. Its update event drives move, which copies the
    /// entity transform into this view.
    /// </summary>
    private IGroup<GameEntity> tankTransformGroup;
    /// <summary>
    /// One input group per skill. updateSkillEffect scans the xuliFire and Charge groups for this
    /// tank's input entity so it can check that entity's cooldown tick before playing an effect.
    /// </summary>
    private IGroup<InputEntity> xuliFireinput;
    private IGroup<InputEntity> shieldinput;
    private IGroup<InputEntity> speedUpinput;
    private IGroup<InputEntity> chargeinput;
    /// <summary>
    /// Tanks carrying BattlePetrifaction. Both its add and remove events are handled and later
    /// unsubscribed through this cached reference.
    /// </summary>
    private IGroup<GameEntity> tankPet;

    /// <summary>
    /// The entity bound to this GameObject, captured in Start. The petrifaction handlers compare
    /// incoming IDs against it.
    /// </summary>
    private GameEntity gameEntity;
    /// <summary>
    /// Separator markers along the health bar, kept between calls. HealthUpdate reuses existing
    /// entries and hides the extra ones instead of destroying them.
    /// </summary>
    private List<GameObject> GeZiList = new List<GameObject>();

    /// <summary>
    /// Target rotation written by move. Update slerps the transform toward it rather than snapping.
    /// </summary>
    private Quaternion direction = Quaternion.identity;

    /// <summary>
    /// Scale target written by move. LockUIScale holds the lock marker's prefab scale from Start,
    /// which LockUIScaleUpdate multiplies by the entity scale.
    /// </summary>
    private Vector3 targetScale = Vector3.one;
    private Vector3 LockUIScale;

    // 设备坦克不能穿透变化
    private CharacterController characterCtrl;

    // 设备开火
    private float turretFireValue = 0.2f;
    /// <summary>
    /// Health bar segment count, computed as Health divided by 20. A Health of 100 gives 5
    /// segments, separated by 4 markers.
    /// </summary>
    private float geziCount;

    // 移动声音
    private bool moveSourcePlay = true;

    /// <summary>
    /// Works with moveSourcePlay as a two-state toggle. The move sound starts only while
    /// moveSourcePlay is true and stops only while this is true, so each moving stretch plays the
    /// sound once.
    /// </summary>
    private bool moveSourceStop;
    /// <summary>
    /// True only for the local player's tank while it has SpeedUpEffect. It makes the speedUp sound
    /// start and stop together with the move sound.
    /// </summary>
    private bool useSpeedupSkill;
    /// <summary>
    /// ID of the entity this view follows, set through setId. Comparing it with MyInfoData.ID is
    /// how the code tells the local player's tank apart.
    /// </summary>
    private int id;
    public Text nameText;
    public Color MyNameColor;
    public Color OtherNameColor;
    public Outline NameOutline;
    public GameObject moveEffect;
    public Transform ShellTransform;
    public Transform TankTurret;
    public Renderer shieldR;
    /// <summary>
    /// Shield glow intensity. It is set to 0.4 on a hit and eased back to 0 in Update.
    /// </summary>
    private float shieldMatValue;
    public ParticleSystem xuliEffect;
    public ParticleSystem chargingEffect;
    public ParticleSystem tankBrokenSmoke;
    public GameObject LineRender;
    public Sprite EnemyHp;
    public Sprite MyHp;
    public Image Fill;
    public Color tankHurtColor;

    //主要的颜色组件
    public Renderer tankR, tankShadowR;
    public Renderer paodanFireR, paodanFireShadowR;
    public Renderer daodanFireR, daodanFireShadowR;
    public Renderer sandanFireR, sandanFireShadowR;
    /// <summary>
    /// Alpha of the hit colour. It is set to 1 on damage and faded to 0 in Update.
    /// </summary>
    private float hurtMatValue;
    public CanvasGroup uiCanvasGroup;
    public GameObject LockRender;
    public GameObject BagCountPanel;
    public RectTransform HealthBg;
    public GameObject HealthGeZi;


    private float targetSpeed;
    /// <summary>
    /// moveIndex is the random step and _move the current value of the tread material's _Move
    /// float, both used by move.
    /// </summary>
    private float moveIndex;
    private float _move;
    public Slider slider;
    /// <summary>
    /// Last current health this view saw. A new value below it counts as a hit. It starts at 0, so
    /// the first health update never flashes.
    /// </summary>
    private float health;
    public Transform targetT;
    public AIPath aiPath;

    private IGroup<GameEntity> aiTanks;
    /// <summary>
    /// Shared across instances. It holds the minute bucket, 1 to 11, in which the local tank last
    /// died, written by MyTankNoHealth.
    /// </summary>
    public static int LastRoundDiedGameTime;
    public Transform paota;
    /// <summary>
    /// Last seen Invincible flag. TankInvincibleState acts only when the flag changes, not on every
    /// update.
    /// </summary>
    private bool isInvincible;
    public Color Invincible;
    /// <summary>
    /// Blocks a second invincibility particle until SetCreat clears the flag 2 or 6 seconds later.
    /// </summary>
    private bool isCreat;
    /// <summary>
    /// Latched to true the first time extraSpeed is above zero. From then on CurrentMoveSpeed shows
    /// and hides moveEffect.
    /// </summary>
    private bool hasMoveEffect;

    public GameObject AttactEffect;
    /// <summary>
    /// Whether the attack effect should be visible. Render uses it to bring the effect back after
    /// the tank has been hidden.
    /// </summary>
    public bool hasAttactEffect;

    public Image rangeImage;
    public CanvasGroup rangeCanvasGroup;
    /// <summary>
    /// True while RangeImageStartRotine controls the range ring. While it is set, updateRangeImage
    /// skips its timed show and only eases the ring's scale.
    /// </summary>
    private bool startRangeImg;
    /// <summary>
    /// A timed range-ring show is running. It is cleared when the fade-out finishes.
    /// </summary>
    private bool hasRangeImg;
    /// <summary>
    /// Length in seconds of the current ring show: 10 after invincibility starts, 1 after a lock or
    /// range change.
    /// </summary>
    private float showTime;
    /// <summary>
    /// Seconds elapsed in the current ring show, compared against showTime.
    /// </summary>
    private float currentRangeShowTime;
    /// <summary>
    /// Difference between the target and starting ring scale, used for linear growth. Going from 3
    /// to 3.5 gives 0.5.
    /// </summary>
    private float valueRangeImgScale;
    private float targetRangeImgScele;
    private float currentRangeImgScale;

    public ShadowProjector Sp;


    // GameCenter，Time
    private float startTime;

    /// <summary>
    /// Death bookkeeping for the local tank. It holds the round end time, the minute bucket, the
    /// level at death and the whole seconds survived, which are later reused by MyScoreFetched.
    /// </summary>
    private float endTime;
    private int timeCount;
    private int DiedLevel;
    private int time_died;

    // buff

    private GameObject buffGO;
    /// <summary>
    /// Effect objects created on first use from Resources and after that only switched on or off.
    /// </summary>
    private GameObject bramblesBuff;
    private GameObject MoreAttackBuff;

    public Color hitColor;

    public Color addHealthToFull;

    /// <summary>
    /// Sets up subscriptions, skin textures and UI. Each subscription made here has a matching
    /// removal in OnDestroy, and adding one without the other would leave a delegate on a shared
    /// group after this object is gone.
    /// </summary>
    protected void Start()
    {
        // Runs first so the projector and shadow meshes are configured before any Render or
        // RenderUpdate call toggles them.
        SelectShadowType();
        ctx = Contexts.sharedInstance.game;
        inputctx = Contexts.sharedInstance.input;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.CurrentHealth))
            .OnEntityUpdated += updateHealth;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SkillType, GameMatcher.SkillPutDown))
            .OnEntityUpdated += updateSkillEffect;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ChargeEffect))
            .OnEntityRemoved += stopChargeEffect;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Scale)).OnEntityUpdated += LockUIScaleUpdate;

        // Cached rather than looked up again, so OnDestroy detaches move from this same group.
        tankTransformGroup = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Position, GameMatcher.Rotation, GameMatcher.Scale));
        tankTransformGroup.OnEntityUpdated += move;
        xuliFireinput = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.InputSkill, InputMatcher.InputID, InputMatcher.InputxuliFire));
        shieldinput = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.InputSkill, InputMatcher.InputID, InputMatcher.InputShieldSkill));
        speedUpinput = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.InputSkill, InputMatcher.InputID, InputMatcher.InputSpeedUpSkill));
        chargeinput = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.InputSkill, InputMatcher.InputID, InputMatcher.InputChargeSkill));

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SkillPutDown))
            .OnEntityUpdated += ResetSkillPutDown;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Render))
            .OnEntityUpdated += RenderUpdate;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth))
            .OnEntityUpdated += tankIsNoHealth;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ShellType))
            .OnEntityUpdated += tankTurretUpdate;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ShellType))
            .OnEntityAdded += tankTurretAdd;
        // Listens for shells, not tanks. tankFireEffect compares the shell's ID with id, so a
        // shell carrying this tank's ID triggers the recoil.
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Shell, GameMatcher.ID))
            .OnEntityAdded += tankFireEffect;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.DamDown))
            .OnEntityAdded += startShield;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.DamDown))
            .OnEntityRemoved += stopShield;

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.InvincibleTime))
            .OnEntityUpdated += TankInvincibleState;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoveSpeed))
            .OnEntityUpdated += moveTankEffect;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.CurrentSpeed))
            .OnEntityUpdated += CurrentMoveSpeed;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Attack))
            .OnEntityUpdated += AttactEffectUpdate;

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.LockFire))
            .OnEntityUpdated += ShootRangeFireEffectUpdate;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ShootRange))
            .OnEntityUpdated += ShootRangeUpdate;

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SpeedUpEffect))
            .OnEntityAdded += useSpeedUpTime;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SpeedUpEffect))
            .OnEntityRemoved += useSpeedUpTimeOut;

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.BramblesPropSkill)).OnEntityAdded += addBramblesBuff;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.BramblesPropSkill)).OnEntityUpdated += updateBramblesBuff;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.BramblesPropSkill)).OnEntityRemoved += removeBramblesBuff;

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoreAttackPropSkill)).OnEntityAdded += addMoreAttackBuff;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoreAttackPropSkill)).OnEntityUpdated += updateMoreAttackBuff;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoreAttackPropSkill)).OnEntityRemoved += removeMoreAttackBuff;
        
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.CurrentHealthToFull)).OnEntityUpdated += updateHealthToFull;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.InGrass)).OnEntityUpdated += inGrass;

        tankPet = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.BattlePetrifaction));
        tankPet.OnEntityAdded += TankPet_OnEntityAdded;
        tankPet.OnEntityRemoved += TankPet_OnEntityRemoved;
        GameEvent.evtGameGuidance.AddListener(Guidancehide);

        // Handlers for the local player only: turret aiming, lock reset, death statistics and the
        // revive buff. OnDestroy removes them under the same condition.
        if (id == MyInfoData.ID)
        {
            ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.LockFire))
                .OnEntityUpdated += LookToTargetFire;
            ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.LockFire))
                .OnEntityUpdated += ResetLockFire;
            ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth))
            .OnEntityUpdated += MyTankNoHealth;
            ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.Revive)).OnEntityAdded += addReviveBuff;
            ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.Revive)).OnEntityRemoved += removeReviveBuff;
            KTGameCenter.SharedCenter().GCMyScoreFetched += MyScoreFetched;
            // Start of the round for this player. MyTankNoHealth measures survival time from here
            // and resets it on revival.
            startTime = Time.time;
            MyAchievementData.AddMyGameCount(1);
            MyAchievementData.AddMyUsedSkinList(GlobalPersistanceData.MyCurrentTankID.Value);
            MyAchievementData.SetMyUseSkinCount(MyAchievementData.Instance.MyUsedSkinList.Count);
            StartCoroutine(WaitForShowTip());
        }

        // Creates an input entity with isInputFire set, cooldown 0, PutDownOn false and this
        // tank's id.
        CreatInputFireEntity();
        gameEntity = gameObject.GetEntity();
        characterCtrl = this.transform.GetComponent<CharacterController>();

        //选择坦克
        int SkinID = int.Parse(gameObject.GetEntity().tankSkinID.tankSkinID);
        if (SkinID / 1000 != 7)
        {
            tankR.material.SetFloat("_Tile", SkinID % 10 - 1);
            paodanFireR.material.SetFloat("_Tile", SkinID % 10 - 1);
            sandanFireR.material.SetFloat("_Tile", SkinID % 10 - 1);
            daodanFireR.material.SetFloat("_Tile", SkinID % 10 - 1);
        }
        else
        {
            // Skins 7001 and 7002 swap in a whole texture from Resources. Any other 7xxx ID leaves
            // the materials as they are. Reading Renderer.material gives this renderer its own
            // material instance, so other tanks are unaffected.
            switch (SkinID)
            {
                case 7001:
                    tankR.material.SetTexture("_Texture", Resources.Load<Texture>("tank_7_1"));
                    paodanFireR.material.SetTexture("_Texture", Resources.Load<Texture>("tank_7_1"));
                    sandanFireR.material.SetTexture("_Texture", Resources.Load<Texture>("tank_7_1"));
                    daodanFireR.material.SetTexture("_Texture", Resources.Load<Texture>("tank_7_1"));
                    break;
                case 7002:
                    tankR.material.SetTexture("_Texture", Resources.Load<Texture>("tank_7_2"));
                    paodanFireR.material.SetTexture("_Texture", Resources.Load<Texture>("tank_7_2"));
                    sandanFireR.material.SetTexture("_Texture", Resources.Load<Texture>("tank_7_2"));
                    daodanFireR.material.SetTexture("_Texture", Resources.Load<Texture>("tank_7_2"));
                    break;
            }
        }

        // The bag count panel is shown only above the local player's tank.
        if (id == MyInfoData.ID)
        {
            BagCountPanel.SetActive(true);
        }
        else
        {
            BagCountPanel.SetActive(false);
        }
        // Captured before any Scale update, because LockUIScaleUpdate multiplies this original
        // value rather than the current one.
        LockUIScale = LockRender.transform.localScale;

        // Gives the entity a default prop-type component when it has none, so later code reading
        // it finds a value.
        if (!gameObject.GetEntity().hasHaveWhichPropType)
        {
            gameObject.GetEntity().ReplaceHaveWhichPropType(PropsModleType.none, true, BattlePropType.none);
        }
    }

    /// <summary>
    /// Eases the transform toward the targets that move stored. With FPSCtrl.lerpValue at 1, each
    /// frame covers 15% of the remaining rotation and scale gap.
    /// </summary>
    private void Update()
    {
        transform.rotation = Quaternion.Lerp(transform.rotation, direction, 0.15f * FPSCtrl.lerpValue);
        transform.localScale = Vector3.Lerp(transform.localScale, targetScale, 0.15f * FPSCtrl.lerpValue);
        // Turns the health slider, and the bag panel for the local tank, to the camera's rotation
        // so they always face the view.
        slider.transform.rotation = Camera.main.transform.rotation;
        if (id == MyInfoData.ID)
        {
            BagCountPanel.transform.rotation = Camera.main.transform.rotation;
        }
        // Fades the shield glow. For example 0.4 becomes 0.38 on the first frame, then keeps
        // shrinking until it drops below 0.05 and snaps to 0.
        if (this.shieldR != null && this.shieldR.gameObject.activeSelf)
        {
            if (this.shieldMatValue > 0)
            {
                this.shieldMatValue = Mathf.Lerp(this.shieldMatValue, 0, 0.05f * FPSCtrl.lerpValue);
                if (this.shieldMatValue < 0.05f)
                {
                    this.shieldMatValue = 0.0f;
                }
            }
            shieldR.material.SetFloat("_Intensity", shieldMatValue);
        }
        // Fades the hit flash. At factor 0.1, 1.0 falls to 0.9, 0.81 and so on, passing 0.05 after
        // about 29 frames, where it snaps to 0.
        if (this.hurtMatValue > 0)
        {
            this.hurtMatValue = Mathf.Lerp(this.hurtMatValue, 0, 0.1f * FPSCtrl.lerpValue);
            if (this.hurtMatValue < 0.05f)
            {
                this.hurtMatValue = 0.0f;
            }
            // Only the alpha changes here. The colour itself was set to hitColor in updateHealth.
            this.tankHurtColor.a = this.hurtMatValue;
            if (this.tankR != null && this.tankR.gameObject.activeSelf)
            {
                tankR.material.SetColor("_HitColor", tankHurtColor);
            }

            if (this.paodanFireR != null)
            {
                this.paodanFireR.material.SetColor("_HitColor", tankHurtColor);
            }
            if (this.daodanFireR != null)
            {
                this.daodanFireR.material.SetColor("_HitColor", tankHurtColor);
            }
            if (this.sandanFireR != null)
            {
                this.sandanFireR.material.SetColor("_HitColor", tankHurtColor);
            }
        }
        // Runs the range-ring timer and scale easing every frame, whatever state the tank is in.
        updateRangeImage();
    }


    /// <summary>
    /// Undoes each subscription from Start. It asks ctx for the same matchers again, which resolve
    /// to the same shared groups.
    /// </summary>
    private void OnDestroy()
    {
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.CurrentHealth)).OnEntityUpdated -= updateHealth;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SkillType, GameMatcher.SkillPutDown))
            .OnEntityUpdated -= updateSkillEffect;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ChargeEffect))
            .OnEntityRemoved -= stopChargeEffect;

        tankTransformGroup.OnEntityUpdated -= move;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SkillPutDown))
            .OnEntityUpdated -= ResetSkillPutDown;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Render))
            .OnEntityUpdated -= RenderUpdate;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth))
            .OnEntityUpdated -= tankIsNoHealth;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ShellType))
            .OnEntityUpdated -= tankTurretUpdate;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ShellType))
            .OnEntityAdded -= tankTurretAdd;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Shell, GameMatcher.ID)).OnEntityAdded -= tankFireEffect;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.DamDown)).OnEntityAdded -= startShield;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.DamDown)).OnEntityRemoved -= stopShield;

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.InvincibleTime))
            .OnEntityUpdated -= TankInvincibleState;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Scale)).OnEntityUpdated -= LockUIScaleUpdate;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoveSpeed))
            .OnEntityUpdated -= moveTankEffect;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.CurrentSpeed))
            .OnEntityUpdated -= CurrentMoveSpeed;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Attack))
            .OnEntityUpdated -= AttactEffectUpdate;

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.LockFire))
            .OnEntityUpdated -= ShootRangeFireEffectUpdate;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ShootRange))
            .OnEntityUpdated -= ShootRangeUpdate;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SpeedUpEffect))
            .OnEntityAdded -= useSpeedUpTime;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SpeedUpEffect))
            .OnEntityRemoved -= useSpeedUpTimeOut;

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.BramblesPropSkill)).OnEntityAdded -= addBramblesBuff;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.BramblesPropSkill)).OnEntityUpdated -= updateBramblesBuff;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.BramblesPropSkill)).OnEntityRemoved -= removeBramblesBuff;

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoreAttackPropSkill)).OnEntityAdded -= addMoreAttackBuff;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoreAttackPropSkill)).OnEntityUpdated -= updateMoreAttackBuff;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoreAttackPropSkill)).OnEntityRemoved -= removeMoreAttackBuff;

        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.CurrentHealthToFull)).OnEntityUpdated -= updateHealthToFull;
        ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.InGrass)).OnEntityUpdated -= inGrass;

        tankPet.OnEntityAdded -= TankPet_OnEntityAdded;
        tankPet.OnEntityRemoved -= TankPet_OnEntityRemoved;
        GameEvent.evtGameGuidance.RemoveListener(Guidancehide);

        if (id == MyInfoData.ID)
        {
            ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.LockFire))
                .OnEntityUpdated -= LookToTargetFire;
            ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.LockFire))
                .OnEntityUpdated -= ResetLockFire;
            ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth))
                .OnEntityUpdated -= MyTankNoHealth;

            ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.Revive)).OnEntityAdded -= addReviveBuff;
            ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.Revive)).OnEntityRemoved -= removeReviveBuff;
            KTGameCenter.SharedCenter().GCMyScoreFetched -= MyScoreFetched;
        }
    }


    /// <summary>
    /// Applies the entity's render flag to this tank's renderers while it is alive, and mirrors it
    /// on the projector and the linked shadow object.
    /// </summary>
    private void RenderUpdate(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, 
    IComponent newComponent)
    {
        if (entity.iD.ID == id && !entity.noHealth.noHealth)
        {
            Render(entity.render.isRender);

            // Fetched before the early return, but only used in the projector modes below.
            GameObject shadowObj = MonoSingleton<ParticalManger>.Instance.GetPartical(entity);
            // In high mesh-shadow mode the projector stays off, as set by SelectShadowType. The
            // shadow meshes were already handled by Render.
            if (GlobalPersistanceData.Instance.TankMeshShow.Value == TankMeshShadowEnum.high)
                return;
            if (entity.render.isRender)
            {
                Sp.enabled = true;

                if (shadowObj != null)
                {
                    shadowObj.gameObject.SetActive(true);
                }
            }
            else
            {
                Sp.enabled = false;
                if (shadowObj != null)
                {
                    shadowObj.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Local player only. It records the lock position and, one second later, clears the lock if it
    /// is still the same one.
    /// </summary>
    private void ResetLockFire(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent,
        IComponent newComponent)
    {
        if (id == MyInfoData.ID && entity.iD.ID == MyInfoData.ID)
        {
            Vector3 pos = entity.lockFire.position;
            // Captures the position now, so a newer lock at a different spot made within the
            // second is not cleared by this coroutine.
            StartCoroutine(Resetlockfire(entity,pos));
        }
    }

    IEnumerator Resetlockfire(GameEntity entity,Vector3 pos)
    {
        yield return new WaitForSeconds(1);
        // Clearing the lock raises another LockFire update. With fire now false, both this
        // handler's coroutine and LookToTargetFire do nothing with it.
        if (entity.lockFire.fire && entity.lockFire.position == pos)
        {
            entity.ReplaceLockFire(false, Vector3.zero);
            // Lifts FirePutDown from Down back to Up together with clearing the lock.
            if (entity.firePutDown.putdown == FirePutDownEnum.Down)
            {
                entity.ReplaceFirePutDown(FirePutDownEnum.Up);
            }
        }
        
    }

    /// <summary>
    /// When the local player's tank gains a lock, starts turning the turret toward the locked
    /// position and then fires.
    /// </summary>
    private void LookToTargetFire(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent,
        IComponent newComponent)
    {
        if (id != MyInfoData.ID)
            return;
        if (entity.iD.ID == MyInfoData.ID && entity.lockFire.fire == true)
        {
            StartCoroutine(LooktargetAndFire(entity.lockFire.position, entity));
        }
    }

    IEnumerator LooktargetAndFire(Vector3 targetPos, GameEntity entity)
    {
        // Keeps turning until the turret's yaw is within 5 degrees of the target yaw, or until the
        // lock is cleared. It compares raw eulerAngles.y values. At 60 fps the slerp factor
        // 30*deltaTime is 0.5, so each frame covers half the remaining angle.
        while (Mathf.Abs(TankTurret.rotation.eulerAngles.y-Quaternion.LookRotation(targetPos-transform.position).eulerAngles.y)>5&&entity.lockFire.fire)
        {
            var q = TankTurret.rotation;
            q = Quaternion.Slerp(q, Quaternion.LookRotation(targetPos-transform.position), 30*Time.deltaTime);
            TankTurret.rotation = q;
            yield return null;
        }
        // Snaps exactly onto the target direction, including when the loop ended because the lock
        // was cleared.
        TankTurret.rotation = Quaternion.LookRotation(targetPos-transform.position);
        // Switches FirePutDown to Down only if it exists and is not already Down. This avoids a
        // redundant replace event.
        if (gameObject.GetEntity().hasFirePutDown && gameObject.GetEntity().firePutDown.putdown != FirePutDownEnum.Down)
        {
            gameObject.GetEntity().ReplaceFirePutDown(FirePutDownEnum.Down);
        }
        yield return null;
    }

    /// <summary>
    /// 设置坦克炮孔面朝自己
    /// </summary>
    IEnumerator LookTomyself()
    {
        // Loops with no exit condition. It turns the turret toward the hull's forward direction
        // each frame and stops only when the coroutine is stopped or the object is disabled.
        while (true)
        {
            var q = TankTurret.rotation;
            q = Quaternion.Slerp(q, Quaternion.LookRotation(gameObject.transform.forward), 30 * Time.deltaTime);
            TankTurret.rotation = q;
            yield return null;
        }
    }

    /// <summary>
    /// When this tank's skill input goes Up, resets it to None after a short delay.
    /// </summary>
    private void ResetSkillPutDown(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
        if (entity.iD.ID == id && entity.skillPutDown.skillPutDowntype == SkillPutDownType.Up) {
            StartCoroutine(ResetSkillputdownSecond(entity));
        }
    }

    /// <summary>
    /// Waits 0.1 seconds, so the Up state stays visible to other handlers, such as
    /// updateSkillEffect's Up branch, until the reset.
    /// </summary>
    IEnumerator ResetSkillputdownSecond(GameEntity entity){
        yield return new WaitForSeconds(.1f);
        entity.ReplaceSkillPutDown(SkillPutDownType.None);
    }

    /// <summary>
    /// Scales the lock marker by the entity scale times the marker's original x scale. An entity
    /// scale of (2,2,2) with an original x of 0.5 gives (1,1,1).
    /// </summary>
    private void LockUIScaleUpdate(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
        if (entity.iD.ID == id)
        {
            LockRender.transform.localScale = entity.scale.scale * LockUIScale.x;
        }
    }


    /// <summary>
    /// Lays out the health bar separators. With a bar width of 200 and Health 100 there are 5
    /// segments 40 wide, and markers go at 40, 80, 120 and 160.
    /// </summary>
    private void HealthUpdate(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
        if (entity.iD.ID == id)
        {
            // Stops when the segment count is zero or less, so a Health below 20 (under integer
            // division) or at zero draws no markers.
            geziCount = entity.health.Health / 20;
            if(geziCount<=0)
                return;
            float MaxwWidth = HealthBg.rect.width;
            float everyWidth = MaxwWidth / geziCount;
            for (int i = 0; i < geziCount-1; i++)
            {
                if (i >= 0)
                {
                    // Creates a marker only when the list is shorter than needed. Otherwise it
                    // re-enables and repositions the entry already in the list.
                    if (i+1 > GeZiList.Count)
                    {
                        GameObject obj = Instantiate(HealthGeZi);
                        obj.transform.SetParent(HealthBg);
                        obj.GetComponent<RectTransform>().localPosition = new Vector3(everyWidth * (i + 1), 0, 0);
                        obj.GetComponent<RectTransform>().localRotation = Quaternion.identity;
                        obj.GetComponent<RectTransform>().localScale = Vector3.one;
                        GeZiList.Add(obj);
                    }
                    else
                    {
                        GeZiList[i].SetActive(true);
                        GeZiList[i].transform.SetParent(HealthBg);
                        GeZiList[i].GetComponent<RectTransform>().localPosition = new Vector3(everyWidth * (i + 1), 0,
                            0);
                        GeZiList[i].GetComponent<RectTransform>().localRotation = Quaternion.identity;
                        GeZiList[i].GetComponent<RectTransform>().localScale = Vector3.one;
                    }
                }
            }
            // Hides entries from index geziCount-1 onward. Dropping from 5 segments to 3 leaves
            // markers 0 and 1 visible and hides 2 and 3.
            if (geziCount - 1 < GeZiList.Count)
            {
                for (int i = (int)(geziCount - 1); i < GeZiList.Count; i++)
                {
                    GeZiList[i].SetActive(false);
                }
            }
        }
    }


    /// <summary>
    /// Rebuilds the separators from scratch when this tank receives a health component.
    /// </summary>
    private void HealthAdd(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component) {
        if (entity.iD.ID == id)
        {
            InitGezi();
        }
    }

    /// <summary>
    /// Empties the list without destroying the objects it held. The template HealthGeZi becomes the
    /// first marker, and clones are made for the rest.
    /// </summary>
    private void InitGezi()
    {
        GeZiList.Clear();
        geziCount = gameObject.GetEntity().health.Health / 20;
        if (geziCount <= 0)
            return;
        float MaxwWidth = HealthBg.rect.width;
        float everyWidth = MaxwWidth / geziCount;
        for (int i = 0; i < geziCount-1; i++)
        {
            if (i == 0)
            {
                // The template is moved into place as the first marker, so it is never
                // instantiated for index 0.
                HealthGeZi.GetComponent<RectTransform>().localPosition = new Vector3(everyWidth * (i + 1), 0, 0);
                HealthGeZi.GetComponent<RectTransform>().localRotation = Quaternion.identity;
                HealthGeZi.GetComponent<RectTransform>().localScale = Vector3.one;
                GeZiList.Add(HealthGeZi);
            }
            if (i > 0)
            {
                GameObject obj = Instantiate(HealthGeZi);
                obj.transform.SetParent(HealthBg);
                obj.GetComponent<RectTransform>().localPosition = new Vector3(everyWidth * (i + 1), 0, 0);
                obj.GetComponent<RectTransform>().localRotation = Quaternion.identity;
                obj.GetComponent<RectTransform>().localScale = Vector3.one;
                GeZiList.Add(obj);
            }
        }
    }

    /// <summary>
    /// The new input entity starts with cooldown 0, so the first shot is not delayed. AddInputID
    /// ties it to this tank's id.
    /// </summary>
    private void CreatInputFireEntity() {
        var entity = inputctx.CreateEntity();
        entity.isInputFire = true;
        entity.AddCoolDown(0);
        entity.AddInputID(id);
        entity.AddPutDownOn(false);
    }

    
    /// <summary>
    /// Runs when ChargeEffect is removed, but only while the skill type is still Charge. It hides
    /// the charging particles and, for the local player, stops the Charge sound.
    /// </summary>
    private void stopChargeEffect(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
		if (entity.iD.ID == id &&entity.skillType.skill == SkillTypeEnum.Charge) {
            chargingEffect.gameObject.SetActive(false);
			chargingEffect.Stop ();
            if (id == MyInfoData.ID)
            {
                MasterAudio.StopAllOfSound("Charge");
            }
		}
	}

	/// <summary>
	/// DamDown being added shows the shield. The activeSelf check means the sound plays only on the
	/// transition from hidden to visible.
	/// </summary>
	private void startShield(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component) {
        if (entity.iD.ID == id)
        {
            if (this.shieldR != null)
            {
                if (!this.shieldR.gameObject.activeSelf)
                {
                    this.shieldR.gameObject.SetActive(true);
                    if (MyInfoData.ID == id)
                    {
                        MasterAudio.PlaySound3DAtVector3AndForget("Shield", this.transform.position,
                            GlobalPersistanceData.Instance.SFXVolume);
                    }
                }
            }
        }
	}

    /// <summary>
    /// Hides the shield when DamDown is removed. The Shield sound is stopped only for the local
    /// player.
    /// </summary>
    private void stopShield(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity.iD.ID == id)
        {
            if (this.shieldR != null)
            {
                if (this.shieldR.gameObject.activeSelf)
                {
                    this.shieldR.gameObject.SetActive(false);
                    if (id == MyInfoData.ID)
                    {
                        MasterAudio.StopAllOfSound("Shield");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks the speed-up as active for the local tank, so CurrentMoveSpeed adds the speedUp sound
    /// to the move sound.
    /// </summary>
    private void useSpeedUpTime(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity.iD.ID == id && id == MyInfoData.ID)
        {
            useSpeedupSkill = true;
        }
    }

    private void useSpeedUpTimeOut(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        // Checks hasID before reading iD, so an entity without an ID is ignored.
        if (entity.hasID && entity.iD.ID == id && id == MyInfoData.ID)
        {
            useSpeedupSkill = false;
            MasterAudio.StopAllOfSound("speedUp");
        }
    }

    /// <summary>
    /// Reacts to skill input changes for this tank. The SpeedUp and Shield cases do nothing here,
    /// since those visuals come from the SpeedUpEffect and DamDown handlers.
    /// </summary>
    private void updateSkillEffect(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
        if (entity.iD.ID == id) {
			switch (entity.skillType.skill) {
			case SkillTypeEnum.none:
				break;
			case SkillTypeEnum.xuliFire:
				foreach (InputEntity e in xuliFireinput.GetEntities()) {
					// The charge effect starts only while the input is held Down and this tank's
					// input cooldown has reached zero.
					if (e.inputID.id == id && e.coolDown.tick <= 0 && entity.skillPutDown.skillPutDowntype == SkillPutDownType.Down) {
                            xuliEffect.gameObject.SetActive(true);
                        xuliEffect.Play ();
                        if (id == MyInfoData.ID)
                        {
                            // The fourth argument is 1 divided by the configured charge time for
                            // the input's level. For example, a time of "2" gives 0.5. float.Parse
                            // throws on a non-numeric time.
                            MasterAudio.PlaySound3DAtVector3AndForget("xuliFire", this.transform.position,
                                GlobalPersistanceData.Instance.SFXVolume,
                                1 / float.Parse(MyInfoData.getXuliFireConfigure(e.level.level).time));
                        }
                    }
				}
				// Releasing the input (Up) stops the charge visuals and sound, whatever the
				// cooldown.
				if (entity.skillPutDown.skillPutDowntype == SkillPutDownType.Up) {
					xuliEffect.gameObject.SetActive(false);
                        xuliEffect.Stop();
                        if (id == MyInfoData.ID)
                        {
                            MasterAudio.StopAllOfSound("xuliFire");
                        }
                }
				break;
			case SkillTypeEnum.SpeedUp:
				break;
			case SkillTypeEnum.Shield:
				break;
			case SkillTypeEnum.Charge:
				// The Charge skill starts its effect on release (Up) when the cooldown is ready.
				// stopChargeEffect ends it when ChargeEffect is removed.
				foreach (InputEntity e in chargeinput.GetEntities()) {
					if (e.inputID.id == id && e.coolDown.tick <= 0 && entity.skillPutDown.skillPutDowntype == SkillPutDownType.Up) {
                        chargingEffect.gameObject.SetActive(true);
						chargingEffect.Play ();
                        if (id == MyInfoData.ID)
                        {
                            MasterAudio.PlaySound3DAtVector3AndForget("Charge", this.transform.position,
                                GlobalPersistanceData.Instance.SFXVolume);
                        }
                    }
				}
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Binds this view to an entity ID. It has to be called before Start, which reads id.
	/// </summary>
	public void setId(int id){
		this.id = id;
	}

	/// <summary>
	/// Position snaps straight away, while rotation and scale are only stored as targets for Update
	/// to ease toward.
	/// </summary>
	private void move(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
		if (entity.iD.ID == id){
			direction = entity.rotation.rotation;
            transform.position = entity.position.position;
            targetScale = entity.scale.scale;
            // Scrolls the tread material for every prefab except "tank7". Each update adds a
            // random step from 0 to 2.2 to _Move, and once the value reaches 100 it jumps to -100.
            // For example, 99.5 plus 1.0 gives 100.5, and the next call resets it to -100.
            if (entity.prefab.prefabName != "tank7")
            {
                _move = tankR.material.GetFloat("_Move");
                moveIndex = UnityEngine.Random.Range(0f, 2.2f);
                if (_move < 100)
                {
                    tankR.material.SetFloat("_Move", _move + moveIndex);
                }
                else
                {
                    tankR.material.SetFloat("_Move", -100);
                }
            }
        }
	}

	/// <summary>
	/// Updates the slider as current over maximum health, so 30 of 120 gives 0.25. It flashes only
	/// when health falls below the last seen value. A heal or an equal value does not flash.
	/// </summary>
	private void updateHealth(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
		if (entity.iD.ID == id && entity.isTank) {
			slider.value = entity.currentHealth.currentHealth / entity.health.Health;
		if (health > entity.currentHealth.currentHealth)
		{
                // A hit while the shield is visible also brightens the shield to 0.4, which Update
                // then fades.
                if (this.shieldR != null && this.shieldR.gameObject.activeSelf)
                {
                    shieldR.material.SetFloat("_Intensity", 0.4f);
                    shieldMatValue = 0.4f;
                }
			    this.hurtMatValue = 1.0f;
			    this.tankHurtColor = hitColor;
		}
		health = entity.currentHealth.currentHealth;
        // At zero health, stops the move sound if it is playing and resets the toggle, so the next
        // movement after revival starts the sound again.
        if (entity.currentHealth.currentHealth <= 0 && moveSourceStop)
        {
				MasterAudio.StopAllOfSound ("move");
				moveSourcePlay = true;
				moveSourceStop = false;

				if (useSpeedupSkill) {
					MasterAudio.StopAllOfSound ("speedUp");
				}
			}
		}
	}

	/// <summary>
	/// Hides this tank on death and shows it again on revival. Only in MidLevel mode is the
	/// CharacterController switched off and on as well.
	/// </summary>
	private void tankIsNoHealth(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
		if (entity.iD.ID == id) {
		if (entity.hasNoHealth && entity.noHealth.noHealth == true) {
				Render(false);
				// moveEffect is hidden on death but not re-enabled here. CurrentMoveSpeed shows it
				// again once the tank moves.
				moveEffect.SetActive (false);
                if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
                {
				characterCtrl.enabled = false;
			}
			} else {
				Render (true);
                if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
                {
                    characterCtrl.enabled = true;
            }
			}
		}
	}

	/// <summary>
	/// AI tanks keep AIPath in the aiPath field. For any other tank, the AIPath and Seeker
	/// components are destroyed.
	/// </summary>
	private void setAIInfo() {
		if (gameObject.GetEntity ().isAI) {
			aiPath = GetComponent<AIPath> ();
		} else {
			Destroy (GetComponent<AIPath>());
			Destroy (GetComponent<Seeker>());
		}
	}

    /// <summary>
    /// Only renderers whose GameObject is active are toggled. Turrets hidden by TurretEnable and
    /// shadow meshes hidden by UseTankMeshShadow stay off, even when isRender is true.
    /// </summary>
    private void Render(bool isRender)
    {
        if (tankR.gameObject.activeSelf)
            tankR.enabled = isRender;
        if (paodanFireR.gameObject.activeSelf)
            paodanFireR.enabled = isRender;
        if (paodanFireShadowR.gameObject.activeSelf)
            paodanFireShadowR.enabled = isRender;
        if (daodanFireR.gameObject.activeSelf)
            daodanFireR.enabled = isRender;
        if (daodanFireShadowR.gameObject.activeSelf)
            daodanFireShadowR.enabled = isRender;
        if (sandanFireR.gameObject.activeSelf)
            sandanFireR.enabled = isRender;
        if (sandanFireShadowR.gameObject.activeSelf)
            sandanFireShadowR.enabled = isRender;
        if (tankShadowR.gameObject.activeSelf)
            tankShadowR.enabled = isRender;
        // The name and health UI are hidden through alpha rather than deactivation, so the layout
        // is kept.
        uiCanvasGroup.alpha = isRender ? 1 : 0;
        // The attack effect comes back only if AttactEffectUpdate marked it as earned.
        if (hasAttactEffect && AttactEffect != null) {
				AttactEffect.SetActive (isRender);
			}
			// The projector follows isRender only in low mesh-shadow mode.
			if (GlobalPersistanceData.Instance.TankMeshShow.Value == TankMeshShadowEnum.low)
				Sp.enabled = isRender;
        

    }

    /// <summary>
    /// Hides all three turret meshes, then shows the one that matches the shell type. Prefabs
    /// "tank5" and "tank6" use the paodan mesh for every shell type. A none type leaves all three
    /// hidden.
    /// </summary>
    private void tankTurretUpdate(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
		if (entity.iD.ID == id){
			TurretEnable ();
			switch (entity.shellType.shelltype) {
			case ShellTypeEnum.none:
				break;
			case ShellTypeEnum.DaoDan:
                if (entity.prefab.prefabName != "tank5"&& entity.prefab.prefabName != "tank6")
                {
                    daodanFireR.gameObject.SetActive(true);
                    daodanFireR.enabled = true;
                    // A shadow renderer is enabled only when its object is active, which happens
                    // only in high mesh-shadow mode.
                    if(daodanFireShadowR.gameObject.activeSelf)
                        daodanFireShadowR.enabled = true;
                }
				else
                {
                    paodanFireR.gameObject.SetActive(true);
                    paodanFireR.enabled = true;
                    if (paodanFireShadowR.gameObject.activeSelf)
                        paodanFireShadowR.enabled = true;
                }
                break;
			case ShellTypeEnum.PaoDan:
                    paodanFireR.gameObject.SetActive(true);
                    paodanFireR.enabled = true;
                    if (paodanFireShadowR.gameObject.activeSelf)
                        paodanFireShadowR.enabled = true;
                    break;
			case ShellTypeEnum.SanDan:
                if (entity.prefab.prefabName != "tank5" && entity.prefab.prefabName != "tank6")
                {
                        sandanFireR.gameObject.SetActive(true);
                        sandanFireR.enabled = true;
                        if (sandanFireShadowR.gameObject.activeSelf)
                            sandanFireShadowR.enabled = true;
                    }
                else
                {
                        paodanFireR.gameObject.SetActive(true);
                        paodanFireR.enabled = true;
                        if (paodanFireShadowR.gameObject.activeSelf)
                            paodanFireShadowR.enabled = true;
                }
                    break;
			}
		}
	}

    /// <summary>
    /// Does the same turret selection as tankTurretUpdate when the ShellType component is first
    /// added, so the starting turret is correct before any replacement.
    /// </summary>
    private void tankTurretAdd(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component) {
		if (entity.iD.ID == id) {
			TurretEnable ();
			switch (entity.shellType.shelltype) {
			case ShellTypeEnum.none:
				break;
			case ShellTypeEnum.DaoDan:
					if (entity.prefab.prefabName != "tank5" && entity.prefab.prefabName != "tank6") {
                        daodanFireR.gameObject.SetActive(true);
                        daodanFireR.enabled = true;
                        if (daodanFireShadowR.gameObject.activeSelf)
                            daodanFireShadowR.enabled = true;
                    }
                    else {
                        paodanFireR.gameObject.SetActive(true);
                        paodanFireR.enabled = true;
                        if (paodanFireShadowR.gameObject.activeSelf)
                            paodanFireShadowR.enabled = true;
                    }
					break;
			case ShellTypeEnum.PaoDan:
                    paodanFireR.gameObject.SetActive(true);
                    paodanFireR.enabled = true;
                    if (paodanFireShadowR.gameObject.activeSelf)
                        paodanFireShadowR.enabled = true;
                    break;
			case ShellTypeEnum.SanDan:
					if (entity.prefab.prefabName != "tank5" && entity.prefab.prefabName != "tank6") {
                        sandanFireR.gameObject.SetActive(true);
                        sandanFireR.enabled = true;
                        if (sandanFireShadowR.gameObject.activeSelf)
                            sandanFireShadowR.enabled = true;
                    }
                    else {
                        paodanFireR.gameObject.SetActive(true);
                        paodanFireR.enabled = true;
                        if (paodanFireShadowR.gameObject.activeSelf)
                            paodanFireShadowR.enabled = true;
                }
                    break;
			}
		}
	}

	/// <summary>
	/// Deactivates the paodan, daodan and sandan turret objects, so that exactly one can be turned
	/// back on.
	/// </summary>
	private void TurretEnable() {
        paodanFireR.gameObject.SetActive(false);
        daodanFireR.gameObject.SetActive(false);
        sandanFireR.gameObject.SetActive(false);
    }

    /// <summary>
    /// Recoil: the turret jumps 0.2 back along local -z and is tweened back to zero over half the
    /// attackSpeed value. An attackSpeed of 0.8 gives 0.4 seconds.
    /// </summary>
    private void FireEffect() {
		paota.localPosition = new Vector3 (0, 0, 0) + Vector3.forward * turretFireValue * -1;
		paota.DOLocalMove (new Vector3 (0, 0, 0), gameObject.GetEntity().attackSpeed.attackSpeed * 0.5f);
	}

    /// <summary>
    /// Triggered by a new shell whose ID matches this tank's id.
    /// </summary>
    private void tankFireEffect(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component) {
		if (entity.iD.ID == id) {
			FireEffect ();
		}
	}

	/// <summary>
	/// Spawns the invincibility particle from pool "p", attaches it to the tank and links it in
	/// ParticalManger. It returns early when one is already out or when the entity has no
	/// GameObject.
	/// </summary>
	private void CreatInvincible (GameEntity entity)
	{
		//无敌
		if (isCreat||entity.hasGameObject==false)
			return;
		var go = PoolManager.Pools ["p"].Spawn (Resources.Load<GameObject> (PathManager.invincible)) .gameObject;
		UpdateParticalPosition.SetParent (go, entity.gameObject.gameObject.transform);
		go.transform.position = entity.position.position;
		isCreat = true;
		MonoSingleton<ParticalManger>.Instance.SetLink (entity, go);
		// The particle despawns after 2 seconds for other tanks and after 6 seconds for the local
		// one. SetCreat is invoked at the same delay, so a new particle can follow.
		if (entity.iD.ID != MyInfoData.ID) {
			
			PoolManager.Pools ["p"].Despawn (go.transform,2);
			// Invoke looks the method up by its name string, so renaming SetCreat would silently
			// stop the reset.
			Invoke ("SetCreat", 2);
		} else {
			PoolManager.Pools ["p"].Despawn (go.transform, 6);
			Invoke ("SetCreat", 6);
		}
	}

	private void SetCreat(){
		isCreat = false;
	}

	/// <summary>
	/// Acts only on changes of the Invincible flag. Entering it tints the materials, spawns the
	/// particle and shows the range ring. Leaving it clears the tint.
	/// </summary>
	private void TankInvincibleState(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
		if (entity.iD.ID == id) {
			if (entity.isInvincible == true) {
				if (isInvincible == false) {
					setTankInvincible (true);
					CreatInvincible (entity);
					initRangeImage ();
				}
				isInvincible = true;
			} else {
				if (isInvincible == true) {
					setTankInvincible (false);
				}
				isInvincible = false;
			}
		}
	}

	/// <summary>
	/// Changes only the alpha of the Invincible colour, 0.6 on and 0 off, and pushes it to the hull
	/// and all three turret materials.
	/// </summary>
	private void setTankInvincible(bool istrue){
		if (istrue) {
			Invincible.a = 0.6f;
		} else {
			Invincible.a = 0.0f;
		}
		if (this.tankR != null)
		{
			tankR.material.SetColor ("_InvincibleColor", Invincible);
		}
		if (this.paodanFireR != null)
		{
			paodanFireR.material.SetColor("_InvincibleColor", Invincible);
		}
		if (this.daodanFireR != null)
		{ 
			daodanFireR.material.SetColor("_InvincibleColor", Invincible);
		}
		if (this.sandanFireR != null)
		{
			sandanFireR.material.SetColor("_InvincibleColor", Invincible);
		}
	}

	/// <summary>
	/// A one-way latch. Once extraSpeed has been above zero, the move effect follows speed from
	/// then on.
	/// </summary>
	private void moveTankEffect(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent){
		if (entity.iD.ID == id && hasMoveEffect == false && entity.extraSpeed.extraSpeed > 0) {
			hasMoveEffect = true;
		}
	}


	/// <summary>
	/// Drives the move effect and the engine sound from speed. The sound starts once when speed
	/// becomes non-zero and stops once when it returns to 0.
	/// </summary>
	private void CurrentMoveSpeed(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent){
		if (entity.iD.ID == id) {
			if (hasMoveEffect) {
				if (moveEffect != null) {
					if (entity.currentSpeed.currentSpeed != 0) {
						if (moveEffect.activeSelf == false) {
							moveEffect.SetActive (true);
						}
					} else {
						if (moveEffect.activeSelf == true) {
							moveEffect.SetActive (false);
						}
					}
				}
			}
			if (entity.currentSpeed.currentSpeed != 0) {
				if (moveSourcePlay) {
					MasterAudio.PlaySound3DAtVector3AndForget ("move", this.transform.position, GlobalPersistanceData.Instance.SFXVolume);
					moveSourceStop = true;
					moveSourcePlay = false;

					// The speedUp sound is started and stopped together with the move sound while
					// the speed-up is active.
					if (useSpeedupSkill) {
						MasterAudio.PlaySound3DAtVector3AndForget ("speedUp", this.transform.position,GlobalPersistanceData.Instance.SFXVolume);
					}
				}
			} else {
				if (moveSourceStop) {
					MasterAudio.StopAllOfSound ("move");
					moveSourcePlay = true;
					moveSourceStop = false;

					if (useSpeedupSkill) {
						MasterAudio.StopAllOfSound ("speedUp");
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows the attack effect while attack is above the level-0 Attack value from the config,
	/// parsed as a float. At or below that value, it hides the effect and clears the flag Render
	/// checks.
	/// </summary>
	private void AttactEffectUpdate(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
		if (entity.iD.ID == id && AttactEffect != null) {
			if (entity.attack.attack > float.Parse (MyInfoData.getLevelData (0).Attack)) {
				if (!AttactEffect.activeSelf) {
					hasAttactEffect = true;
					AttactEffect.SetActive (true);
				}
			} else {
				hasAttactEffect = false;
				AttactEffect.SetActive (false);
			}
		}
	}

	/// <summary>
	/// For other tanks the ring is simply hidden. For the local tank the ring appears at the
	/// current shootRange scale, fully opaque, and RangeImageStartRotine takes over.
	/// </summary>
	private void initRangeImage(){
		
		if (rangeImage != null) {
			if (id != MyInfoData.ID) {
				if (rangeImage.gameObject.activeSelf) {
					rangeImage.gameObject.SetActive (false);
				} 
			}
			else
			{ 
				hasRangeImg = true;
				// This value of 10 seconds is not used by the coroutine, which has its own wait.
				// It becomes the show length only if a later event clears startRangeImg first.
				showTime = 10;
				currentRangeImgScale = gameObject.GetEntity ().shootRange.shootRange;
				targetRangeImgScele = gameObject.GetEntity ().shootRange.shootRange;
				rangeImage.gameObject.transform.localScale = Vector3.one * gameObject.GetEntity ().shootRange.shootRange;
				rangeImage.gameObject.SetActive (true);
				if (rangeCanvasGroup != null)
				{
					rangeCanvasGroup.alpha = 1;
				}
				startRangeImg = true;
			    StartCoroutine(RangeImageStartRotine());
			}
		}
	}

    /// <summary>
    /// Waits one frame and then 10 seconds before fading. Each frame the alpha drops by 5% of its
    /// value until it passes 0.05 and snaps to 0. Then the ring is hidden and both flags are
    /// cleared.
    /// </summary>
    IEnumerator RangeImageStartRotine()
    {
        yield return null;
        yield return new WaitForSeconds(10);
        while (this.rangeCanvasGroup != null && this.rangeCanvasGroup.alpha > 0)
        {
            this.rangeCanvasGroup.alpha = Mathf.Lerp(this.rangeCanvasGroup.alpha, 0, 0.05f * FPSCtrl.lerpValue);
            if (this.rangeCanvasGroup.alpha <= 0.05f)
            {
                this.rangeCanvasGroup.alpha = 0.0f;
            }

            yield return null;
        }
        this.rangeImage.gameObject.SetActive(false);
        hasRangeImg = false;
        startRangeImg = false;
    }
	/// <summary>
	/// Runs the timed ring show. For showTime seconds the ring stays opaque and its scale grows
	/// linearly toward the target. After that it fades and is hidden.
	/// </summary>
	private void updateRangeImage(){
		if (hasRangeImg && !startRangeImg && rangeCanvasGroup != null && rangeImage != null) {
			if (currentRangeShowTime < showTime) {
				if (rangeCanvasGroup != null)
				{
					rangeCanvasGroup.alpha = 1;
				}
				if (!rangeImage.gameObject.activeSelf) rangeImage.gameObject.SetActive (true);
				currentRangeShowTime = currentRangeShowTime + Time.deltaTime;
				if (currentRangeImgScale != targetRangeImgScele) {
					// Linear growth: going from 3 to 4 with showTime 1, the scale is 3.5 at 0.5
					// seconds. When the range shrinks, the check below is already true on the
					// first frame, so the ring snaps straight to the target.
					rangeImage.gameObject.transform.localScale = Vector3.one * currentRangeImgScale + Vector3.one *
					valueRangeImgScale * (currentRangeShowTime / showTime);
					if (targetRangeImgScele - rangeImage.gameObject.transform.localScale.x <= 0.002f) {
						rangeImage.gameObject.transform.localScale = Vector3.one * targetRangeImgScele;
						currentRangeImgScale = targetRangeImgScele;
					}
				}
			} else {
				
				// Fades like the coroutine. Once alpha reaches 0.05 it snaps to 0, the show ends
				// and the ring is hidden.
				rangeCanvasGroup.alpha = Mathf.Lerp (rangeCanvasGroup.alpha, 0, 0.05f * FPSCtrl.lerpValue);
				if (rangeCanvasGroup.alpha <= 0.05f) {
					rangeCanvasGroup.alpha = 0;
					hasRangeImg = false;
				}
				if (!hasRangeImg)
					rangeImage.gameObject.SetActive (false);
			}
		}
		// While the start coroutine runs, the scale eases from the scale of rangeCanvasGroup's
		// object toward the target range.
		if(startRangeImg)
		{
			rangeImage.gameObject.transform.localScale = Vector3.Lerp (rangeCanvasGroup.gameObject.transform.localScale, targetRangeImgScele * Vector3.one, 0.05f * FPSCtrl.lerpValue);
		}
	}

	/// <summary>
	/// A lock by the local tank starts a 1-second ring show from the beginning.
	/// </summary>
	private void ShootRangeFireEffectUpdate (IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
		if (entity.iD.ID == MyInfoData.ID && entity.iD.ID == id && entity.lockFire.fire) {
			hasRangeImg = true;
			showTime = 1;
			currentRangeShowTime = 0;
		}
	}
	/// <summary>
	/// On a range change for the local tank, records the current ring scale and the distance to the
	/// new range. For example, 3 to 3.5 gives 0.5, grown over a 1-second show.
	/// </summary>
	private void ShootRangeUpdate (IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
		if (entity.iD.ID == MyInfoData.ID && entity.iD.ID == id) {
			currentRangeImgScale = rangeImage.gameObject.transform.localScale.x;
			targetRangeImgScele = entity.shootRange.shootRange;
			valueRangeImgScale = targetRangeImgScele - currentRangeImgScale;

			hasRangeImg = true;
			showTime = 1;
			currentRangeShowTime = 0;
		}
	}


    /// <summary>
    /// In high mesh-shadow mode the projector is turned off and the shadow meshes on. Otherwise the
    /// projector is used, with resolution 0 to 3 chosen from the VFX setting: none 0, low 1, medium
    /// 2, high 3.
    /// </summary>
    private void SelectShadowType()
    {

        Sp.GlobalShadowCullingMode = GlobalProjectorManager.ProjectionCulling.ProjectionVolumeBounds;
        if (GlobalPersistanceData.Instance.TankMeshShow.Value == TankMeshShadowEnum.high)
        {
            Sp.enabled = false;
            UseTankMeshShadow(true);
        }
        else
        {

            Sp.enabled = true;
            UseTankMeshShadow(false);
            switch (GlobalPersistanceData.Instance.VFXType.Value)
            {
                case VFXEnum.none:
                    Sp.GlobalShadowResolution = 0;
                    break;
                case VFXEnum.high:
                    Sp.GlobalShadowResolution = 3;
                    break;
                case VFXEnum.medium:
                    Sp.GlobalShadowResolution = 2;
                    break;
                case VFXEnum.low:
                    Sp.GlobalShadowResolution = 1;
                    break;
            }
        }
    }

    /// <summary>
    /// Switches all four shadow mesh objects together. Render and the turret handlers later skip
    /// any that are inactive.
    /// </summary>
    private void UseTankMeshShadow(bool use)
    {
        tankShadowR.gameObject.SetActive(use);
        paodanFireShadowR.gameObject.SetActive(use);
        daodanFireShadowR.gameObject.SetActive(use);
        sandanFireShadowR.gameObject.SetActive(use);
    }

    /// <summary>
    /// On the local tank's death, records rank, survival minutes, best kills and mode-specific
    /// leaderboard scores. On revival it restarts the survival timer.
    /// </summary>
    private void MyTankNoHealth(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.ID == id)
        {
			if (entity.hasNoHealth && entity.noHealth.noHealth == true) {
				GA_Ctrl.GameRank (ChartCtrl.MyRanking);
				endTime = Time.time;
				// The cast to int happens before the integer division. 125 seconds gives 125/60 +
				// 1 = 3, 600 seconds gives 11, and anything 10 minutes or longer is reported as
				// 11.
				timeCount = (int)(endTime - startTime) / 60 + 1;
				time_died = (int)(endTime - startTime);
				if (timeCount >= 11) {
					LastRoundDiedGameTime = 11;
					GA_Ctrl.MyTankDied (11, entity.level.Level);
				} else if (timeCount > 0 && timeCount < 11) {
					LastRoundDiedGameTime = timeCount;
					GA_Ctrl.MyTankDied (timeCount, entity.level.Level);
				}
				// The best-kill record is raised only when this round's kills exceed the stored
				// value, and the tip is shown only if an AchievementGameCtrl exists.
				if (MyAchievementData.Instance.MyKillBestValue.Value < ChartCtrl.MyKillCount) {
					MyAchievementData.SetMyKillBestValue (ChartCtrl.MyKillCount);
					if (AchievementGameCtrl.instance != null) {
						AchievementGameCtrl.instance.ShowTip ("单局杀人数");
					}
				}

				DiedLevel = entity.level.Level;

					// Each mode reports kills and level to its own boards. MidLevel also reports
					// whole seconds survived. Any other mode reports nothing.
					switch (GlobalPersistanceData.CurrentGameMode) {
					case GlobalPersistanceData.GameMode.Endless:
					Leaderboard.instance.reportScore (ChartCtrl.MyKillCount, Leaderboard.instance.endless_bestkill);
					Leaderboard.instance.reportScore (DiedLevel, Leaderboard.instance.endless_hilevel);
					break;
					case GlobalPersistanceData.GameMode.MidLevel:
					Leaderboard.instance.reportScore (ChartCtrl.MyKillCount, Leaderboard.instance.warfog_bestkill);
					Leaderboard.instance.reportScore (DiedLevel, Leaderboard.instance.warfog_hilevel);
					Leaderboard.instance.reportScore (time_died, Leaderboard.instance.warfog_survival);
					break;
					case GlobalPersistanceData.GameMode.HighLevel:
					Leaderboard.instance.reportScore (ChartCtrl.MyKillCount, Leaderboard.instance.hiarea_bestkill);
					Leaderboard.instance.reportScore (DiedLevel, Leaderboard.instance.hiarea_hilevel);
					break;
					}
			}
            if (entity.hasNoHealth && entity.noHealth.noHealth == false)
            {
                startTime = Time.time;
            }

		}
	}

	/// <summary>
	/// Checks once per frame until KTGameCenter reports authentication, then requests this player's
	/// scores for the current mode's boards and ends.
	/// </summary>
	IEnumerator WaitForAuthenticate() {
		yield return null;
		while (true) {
			if (KTGameCenter.SharedCenter ().IsGameCenterAuthenticated ()) {
				switch (GlobalPersistanceData.CurrentGameMode) {
				case GlobalPersistanceData.GameMode.Endless:
					KTGameCenter.SharedCenter ().FetchMyScore ("best_kill");
					KTGameCenter.SharedCenter ().FetchMyScore ("Highest_Level");
					break;
				case GlobalPersistanceData.GameMode.MidLevel:

					KTGameCenter.SharedCenter ().FetchMyScore ("best_kill1");
					KTGameCenter.SharedCenter ().FetchMyScore ("Highest_Level1");
					KTGameCenter.SharedCenter ().FetchMyScore ("Survival_Time");
					break;
				case GlobalPersistanceData.GameMode.HighLevel:
					KTGameCenter.SharedCenter ().FetchMyScore ("best_kill2");
					KTGameCenter.SharedCenter ().FetchMyScore ("Highest_Level2");
					break;
				}
				yield break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Submits the local value only when it beats the fetched score, and only for callbacks whose
	/// leaderboardId is exactly "best", "Highest" or "Survival". "Survival" applies only in
	/// MidLevel.
	/// </summary>
	void MyScoreFetched(string leaderboardId, int score, string error) {
		Debug.LogError ("leaderboardId:" + leaderboardId);
		switch (GlobalPersistanceData.CurrentGameMode) {
		case GlobalPersistanceData.GameMode.Endless:
			if (leaderboardId == "best") {
				if (score < ChartCtrl.MyKillCount) {
					KTGameCenter.SharedCenter ().SubmitScore (ChartCtrl.MyKillCount, "best_kill");
					Debug.LogError ("开始上传分数:best_kill");
				}
			} else if (leaderboardId == "Highest") {
				if (score < DiedLevel) {
					KTGameCenter.SharedCenter ().SubmitScore (DiedLevel, "Highest_Level");
				}
			}
			break;
		case GlobalPersistanceData.GameMode.MidLevel:
			if (leaderboardId == "best") {
				if (score < ChartCtrl.MyKillCount) {
					KTGameCenter.SharedCenter ().SubmitScore (ChartCtrl.MyKillCount, "best_kill1");
					Debug.LogError ("开始上传分数:best_kill");
				}
			} else if (leaderboardId == "Highest") {
				if (score < DiedLevel) {
					KTGameCenter.SharedCenter ().SubmitScore (DiedLevel, "Highest_Level1");
				}
			} else if(leaderboardId=="Survival"){
				if (score < time_died) {
					KTGameCenter.SharedCenter ().SubmitScore (time_died, "Survival_Time");
				}
			}
			break;
		case GlobalPersistanceData.GameMode.HighLevel:
			if (leaderboardId == "best") {
				if (score < ChartCtrl.MyKillCount) {
					KTGameCenter.SharedCenter ().SubmitScore (ChartCtrl.MyKillCount, "best_kill2");
					Debug.LogError ("开始上传分数:best_kill");
				}
			} else if (leaderboardId == "Highest") {
				if (score < DiedLevel) {
					KTGameCenter.SharedCenter ().SubmitScore (DiedLevel, "Highest_Level2");
				}
			}
			break;
		}
	}

    /// <summary>
    /// During guidance, the OnKillAi state hides the lock marker.
    /// </summary>
    void Guidancehide(GuidanceState state)
    {
        if (state == GuidanceState.OnKillAi)
            LockRender.SetActive(false);
    }

    /// <summary>
    /// Waits half a second before asking for the round-count and skin-usage tips, so they show
    /// after the scene has started.
    /// </summary>
    IEnumerator WaitForShowTip()
    {
        yield return new WaitForSeconds(.5f);
        if (AchievementGameCtrl.instance != null)
        {
            AchievementGameCtrl.instance.ShowTip("游戏局数");
            AchievementGameCtrl.instance.ShowTip("使用不同的皮肤游戏");
        }
    }

    /// <summary>
    /// Local player only. The guard returns when the entity is null or has no ID. The buff is
    /// created once from Resources at the tank's origin and re-enabled after that.
    /// </summary>
    private void addReviveBuff(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity != null && !entity.hasID || entity == null)
            return;
        if (entity.iD.ID == MyInfoData.ID && entity.iD.ID == id)
        {
            if (buffGO == null)
            {
                buffGO = Instantiate(Resources.Load("buff") as GameObject);
                buffGO.transform.parent = transform;
                buffGO.transform.localPosition = Vector3.zero;
                buffGO.transform.localRotation = Quaternion.identity;
            }
            else if (!buffGO.activeSelf)
            {
                buffGO.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the revive buff, keeping it for the next revival rather than destroying it.
    /// </summary>
    private void removeReviveBuff(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity!=null && !entity.hasID ||entity==null)
            return;
        if (entity.iD.ID == MyInfoData.ID &&entity.iD.ID==id && buffGO!=null)
        {
            buffGO.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the brambles buff only when isOn is true. It is created on first use and re-enabled
    /// later.
    /// </summary>
    private void addBramblesBuff(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if(entity!=null && !entity.hasID || entity==null)
            return;
        if (entity.iD.ID == id && entity.bramblesPropSkill.isOn)
        {
            if (bramblesBuff == null)
            {
                bramblesBuff = Instantiate(Resources.Load<GameObject>("bramblesBuff"));
                bramblesBuff.transform.parent = transform;
                bramblesBuff.transform.localPosition = Vector3.zero;
                bramblesBuff.transform.localRotation = Quaternion.identity;
            }
            else if (!bramblesBuff.activeSelf)
            {
                bramblesBuff.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Applies the same logic on replacement. An update with isOn false changes nothing here, and
    /// only removal of the component hides the buff.
    /// </summary>
    private void updateBramblesBuff(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity != null && !entity.hasID || entity == null)
            return;
        if (entity.iD.ID == id && entity.bramblesPropSkill.isOn)
        {
            if (bramblesBuff == null)
            {
                bramblesBuff = Instantiate(Resources.Load<GameObject>("bramblesBuff"));
                bramblesBuff.transform.parent = transform;
                bramblesBuff.transform.localPosition = Vector3.zero;
                bramblesBuff.transform.localRotation = Quaternion.identity;
            }
            else if (!bramblesBuff.activeSelf)
            {
                bramblesBuff.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the brambles buff when the component is removed, if one was ever created.
    /// </summary>
    private void removeBramblesBuff(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity != null && !entity.hasID || entity == null)
            return;
        if (entity.iD.ID == id && bramblesBuff != null)
        {
            bramblesBuff.SetActive(false);
        }
    }

    /// <summary>
    /// Parents the effect to ShellTransform, 0.15 behind it, so it follows the turret rather than
    /// the hull.
    /// </summary>
    private void addMoreAttackBuff(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity != null && !entity.hasID || entity == null)
            return;
        if (entity.iD.ID == id && entity.moreAttackPropSkill.isOn)
        {
            if (MoreAttackBuff == null)
            {
                MoreAttackBuff = Instantiate(Resources.Load<GameObject>("MoreAttackEffect"));
                MoreAttackBuff.transform.parent = ShellTransform;
                MoreAttackBuff.transform.localPosition = Vector3.forward * -0.15f;
                MoreAttackBuff.transform.localRotation = Quaternion.identity;
            }
            else if (!MoreAttackBuff.activeSelf)
            {
                MoreAttackBuff.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Applies the same logic as addMoreAttackBuff on replacement. isOn false does not hide the
    /// effect here.
    /// </summary>
    private void updateMoreAttackBuff(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity != null && !entity.hasID || entity == null)
            return;
        if (entity.iD.ID == id && entity.moreAttackPropSkill.isOn)
        {
            if (MoreAttackBuff == null)
            {
                MoreAttackBuff = Instantiate(Resources.Load<GameObject>("MoreAttackEffect"));
                MoreAttackBuff.transform.parent = ShellTransform;
                MoreAttackBuff.transform.localPosition = Vector3.forward * -0.15f;
                MoreAttackBuff.transform.localRotation = Quaternion.identity;
            }
            else if (!MoreAttackBuff.activeSelf)
            {
                MoreAttackBuff.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the extra-attack effect when the component is removed.
    /// </summary>
    private void removeMoreAttackBuff(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity != null && !entity.hasID || entity == null)
            return;
        if (entity.iD.ID == id && MoreAttackBuff != null)
        {
            MoreAttackBuff.SetActive(false);
        }
    }

    /// <summary>
    /// Writes false straight into the component field instead of calling Replace, so no new update
    /// event is raised. For the local player it also plays the level-up sound and spawns a
    /// full-health particle that despawns after 1 second.
    /// </summary>
    private void updateHealthToFull(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity != null && !entity.hasID || entity == null)
            return;
        if (entity.iD.ID == id)
        {
            entity.currentHealthToFull.value = false;
            if (entity.iD.ID == MyInfoData.ID)
            {
                
                MasterAudio.PlaySound3DAtVector3AndForget(PathManager.levelupAudio,Vector3.zero,GlobalPersistanceData.Instance.SFXVolume);
            }
            if (entity.iD.ID == MyInfoData.ID)
            {
                var particGO = PoolManager.Pools["p"].Spawn(Resources.Load<GameObject>(PathManager.fullBlood)).gameObject;
                UpdateParticalPosition.SetParent(particGO, entity.gameObject.gameObject.transform);
                PoolManager.Pools["p"].Despawn(particGO.transform, 1);
            }
        }
    }

    /// <summary>
    /// Local player only. A non-zero inGrass id sets the hull and turret materials to half opacity,
    /// and zero restores full opacity.
    /// </summary>
    private void inGrass(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity != null && !entity.hasID || entity == null)
            return;
        if (entity.iD.ID == id && entity.iD.ID == MyInfoData.ID)
        {
            if (entity.inGrass.id != 0)
            {
                if (this.tankR != null && this.tankR.gameObject.activeSelf)
                {
                    this.tankR.material.SetFloat("_Opacity", 0.5f);
                }
                if (this.paodanFireR != null)
                {
                    this.paodanFireR.material.SetFloat("_Opacity", 0.5f);
                }

                if (this.daodanFireR != null)
                {
                    this.daodanFireR.material.SetFloat("_Opacity", 0.5f);

                }
                if (this.sandanFireR != null)
                {
                    this.sandanFireR.material.SetFloat("_Opacity", 0.5f);
                }
            }
            else
            {
                if (this.tankR != null && this.tankR.gameObject.activeSelf)
                {
                    this.tankR.material.SetFloat("_Opacity", 1.0f);
                }
                if (this.paodanFireR != null)
                {
                    this.paodanFireR.material.SetFloat("_Opacity", 1.0f);
                }
                if (this.daodanFireR != null)
                {
                    this.daodanFireR.material.SetFloat("_Opacity", 1.0f);
                }
                if (this.sandanFireR != null)
                {
                    this.sandanFireR.material.SetFloat("_Opacity", 1.0f);
                }
            }
        }
    }

    /// <summary>
    /// Logs when BattlePetrifaction is removed from this tank, matched through the entity captured
    /// in Start.
    /// </summary>
    private void TankPet_OnEntityRemoved(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity.iD.ID == gameEntity.iD.ID)
        {
            Debug.LogError("remove");
        }
    }

    /// <summary>
    /// Logs when BattlePetrifaction is added to this tank.
    /// </summary>
    private void TankPet_OnEntityAdded(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity.iD.ID == gameEntity.iD.ID)
        {
            Debug.LogError("add");
        }
    }

    /// <summary>
    /// Matches the signature of an entity's component-replaced event and logs the component index
    /// with both the old and new component.
    /// </summary>
    private void GameEntity_OnComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        Debug.LogError(index);
        Debug.LogError(previousComponent.ToString());
        Debug.LogError(newComponent.ToString());
    }
}
