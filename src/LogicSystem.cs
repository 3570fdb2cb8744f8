/// <summary>
/// All gameplay systems, in the order the data flows through a frame: inputs, views, movement,
/// props, shells and hits, health, death, and last the destroy system.
/// </summary>
public class LogicSystem : Feature
{
    public LogicSystem(Contexts ctx) : base("LogicSystem")
    {
        Add(new ManualLockInitSystem(ctx));
        // Tanks are built by TankInitCtrl's coroutines between frames; their views come first so
        // every later system of the frame finds the GameObjects.
        Add(new CreateTankViewSystem(ctx));
        Add(new InputSystem(ctx));
        // JoystickInputSystem maps W/A/S/D onto the joystick path itself ("手机键盘测试用input"),
        // so the older MoveW/A/S/D systems, which react to the same keys through InputSystem and
        // write Position directly, are left out: with both the tank would move twice per frame.
        Add(new JoystickInputSystem(ctx));
        Add(new FireButtonSystem(ctx));
        Add(new CreateShellSystem(ctx));
        Add(new JoystickMoveSystem(ctx));
        Add(new ManualLockSystem(ctx));
        Add(new ManualLockCastSystem(ctx));
        Add(new ManualLockNullSystem(ctx));
        Add(new AIAreaMoveSystem(ctx));
        Add(new AIAttackSystem(ctx));
        Add(new AICharacterMoveSystem(ctx));
        Add(new InvincibleTimeSystem(ctx));
        Add(new ReviveTimeSystem(ctx));
        Add(new CameraFollowSystem(ctx));
        Add(new GrassRenderSystem(ctx));

        Add(new PropInputSystem(ctx));
        Add(new CreateBloodEntitySystem(ctx));
        Add(new CreateMagnetEntitySystem(ctx));
        Add(new CreateMExpEntitySystem(ctx));
        Add(new CreateBramblesPropModleEntitySkillSystem(ctx));
        Add(new CreateGrassPropModleEntitySkillSystem(ctx));
        Add(new CreateHealthPropModleSystem(ctx));
        Add(new CreateMinePropModleEntitySkillSystem(ctx));
        Add(new CreateMoreAttackPropModleEntitySkillSystem(ctx));
        Add(new CreateBloodViewSystem(ctx));
        Add(new CreateExpViewSystem(ctx));
        Add(new CreateMagnetViewSystem(ctx));
        Add(new CreateMExpViewSystem(ctx));
        Add(new CreateBramblesPropModleViewSkillSystem(ctx));
        Add(new CreateGrassPropModleViewSkillSystem(ctx));
        Add(new CreateHealthPropModleViewSystem(ctx));
        Add(new CreateMinePropModleViewSkillSystem(ctx));
        Add(new CreateMoreAttackPropModleViewSkillSystem(ctx));
        Add(new CreateMineViewSystem(ctx));
        Add(new CreateGrassPViewSystem(ctx));
        Add(new PropCollisionSystem(ctx));
        Add(new MagnetPropCDSystem(ctx));
        Add(new AddSpeedSystem(ctx));
        Add(new CrownSystem(ctx));

        Add(new CreatHitEntitySystem(ctx));
        // Shells move after their contacts of this frame's physics are turned into hits, so a hit
        // counts from where and at what range the shell touched.
        Add(new ShellMoveSystem(ctx));
        Add(new CreatShellExplosionEntitySystem(ctx));
        Add(new CreatShellExplosionPrefabSystem(ctx));
        // HitColliderBetterSystem is the current one ("更加准确的碰撞系统"); HitColliderSystem has the
        // same trigger, so registering both would turn every hit into two HitColliders and count
        // the damage twice.
        Add(new HitColliderBetterSystem(ctx));
        Add(new SpikeweedSystem(ctx));
        Add(new UpdateHealthSystem(ctx));
        Add(new BramblesPropSkillSystem(ctx));
        Add(new UpdateCurrentHealthSystem(ctx));
        Add(new HealthSystem(ctx));
        Add(new NoHealthSystem(ctx));
        Add(new LevelUpSystem(ctx));
        Add(new PropCtrlTimeSystem(ctx));
        Add(new GameOverSystem(ctx));

        Add(new DestroySystem(ctx));
    }
}
