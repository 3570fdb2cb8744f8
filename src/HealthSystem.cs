/*
 * Resolves tank deaths. When a tank's CurrentHealth is added or replaced at zero or below, the
 * tank whose ID matches the victim's HurtByWho gains experience and possibly a level. Outside
 * guidance it also gains a point of score, plus kill feedback when it is the local player. The
 * death shakes the camera and plays a sound if it is on screen, zeroes the hold time of matching
 * magnet entities, and sets NoHealth. For the local player it first creates a revive-prop entity
 * in HighLevel, or a GameOver entity in the other modes.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using PathologicalGames;

public class HealthSystem : ReactiveSystem<GameEntity> {
    readonly GameContext ctx;

    private IGroup<GameEntity> magnetGroup;
    private IGroup<GameEntity> tankGroup;

    Vector3 screenPosition = Vector3.zero;
    public HealthSystem(Contexts ctx) : base(ctx.game) {
        this.ctx = ctx.game;
        magnetGroup = this.ctx.GetGroup(GameMatcher.AllOf(GameMatcher.MagnetGo));
        tankGroup = this.ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach(var o in entities)
        {
            if (o.currentHealth.currentHealth <= 0)
            {
                // The experience reward depends on the victim's level, not the killer's.
                DeathExpConfigure deathExpData = MyInfoData.getDeathExpConfigure(o.level.Level);
                foreach (var i in tankGroup.GetEntities())
                {
                    if (o.hasHurtByWho && i.iD.ID == o.hurtByWho.id)
                    {
                        // Exp carries over at most one level: current 80, reward 30 and threshold
                        // 100 give level +1 with current 10. At level 30, a reward that would
                        // reach the threshold is not added.
                        if (i.currentExp.value + int.Parse(deathExpData.Exp) < i.exp.Exp)
                            i.ReplaceCurrentExp(i.currentExp.value + int.Parse(deathExpData.Exp));
                        else if (i.level.Level < 30)
                        {
                            i.ReplaceLevel(i.level.Level + 1);
                            i.ReplaceCurrentExp(i.currentExp.value + int.Parse(deathExpData.Exp) - i.exp.Exp);
                        }
                        if (!GlobalPersistanceData.isGuidance)
                        {
                            i.ReplaceScore(i.score.score + 1);
                            if (i.iD.ID == MyInfoData.ID)
                            {
                                MyAchievementData.AddMyKillCount(1);
                                if (AchievementGameCtrl.instance != null)
                                {
                                    AchievementGameCtrl.instance.ShowTip("击杀坦克总数");
                                }
                                // The streak since the player's last death: the match's first kill is
                                // "First blood" (1), a streak's first kill a plain kill (-1), then 2 to 8.
                                i.ReplaceDoubleKill(i.doubleKill.count + 1, System.DateTime.Now);
                                if (SkillTip.Instance != null)
                                {
                                    SkillTip.Instance.Push(i.isIsFirstKill ? 1 : i.doubleKill.count == 1 ? -1 : i.doubleKill.count);
                                }
                                // Cleared after the first push, so only the player's first kill of
                                // the match reports first blood.
                                i.isIsFirstKill = false;
                            }
                        }
                    }
                }
                if (isInScreen(o.position.position))
                {
                    CameraShake();
                    MasterAudio.PlaySound3DAtVector3AndForget("Destroy", o.position.position, GlobalPersistanceData.Instance.SFXVolume);
                }

                // Magnet entities that share the victim's ID have their hold time set to 0.
                foreach (var i in magnetGroup.GetEntities())
                {
                    if (i.iD.ID == o.iD.ID)
                    {
                        i.ReplaceHoldOnTime(0f);
                    }
                }

                if (o.iD.ID == MyInfoData.ID)
                {
                    // In HighLevel the player's death creates a revive request instead of ending
                    // the match, and the kill streak restarts at 0.
                    if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
                    {
                        GameEntity _entity = ctx.CreateEntity();
                        _entity.isReviveInProp = true;
                        _entity.AddReviveStatusInProp(true);
                        if (o.hasDoubleKill)
                        {
                            o.ReplaceDoubleKill(0, System.DateTime.Now);

                        }
                        Debug.Log(EazyToRead.propRevive);
                        if (o.hasDoubleKill)
                        {
                            o.ReplaceDoubleKill(0, System.DateTime.Now);

                        }
                    }else {
                        // GameOverSystem collects this entity and needs GameOver and Score
                        // together, so Score is always added, as 0 when the victim has none.
                        GameEntity _entity = ctx.CreateEntity();
                        _entity.isGameOver = true;
                        if (o.hasHurtByWho && o.hurtByWho.name != string.Empty)
                        {
                            _entity.AddName(o.hurtByWho.name);
                        }
                        else
                        {
                            // With no recorded attacker (every tank starts with an empty one), the death is attributed to "Trap".
                            _entity.AddName("Trap");
                        }
                        if (o.hasScore)
                        {
                            _entity.AddScore(o.score.score);
                        }
                        else
                        {
                            _entity.AddScore(0);
                        }

                        _entity.AddLevel(o.level.Level);
                    }

                    // Setting NoHealth to true is what NoHealthSystem reacts to, for the player
                    // and for any other tank.
                    o.ReplaceNoHealth(true);
                }
                else
                {
                    o.ReplaceNoHealth(true);
                }
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasCurrentHealth;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.CurrentHealth));
    }


    private void CameraShake()
    {
        // Shakes for 1 second with a strength of 0.15 per axis, vibrato 25 and randomness 90,
        // fading out, and then snaps the camera back.
        Camera.main.transform.DOShakePosition(1.0f, new Vector3(0.15f, 0.15f, 0.15f), 25, 90, false, true).OnComplete(CameraShakeComlete);
    }

    private void CameraShakeComlete()
    {
        Camera.main.transform.localPosition = Vector3.zero;
    }

    private bool isInScreen(Vector3 position)
    {
        screenPosition = Camera.main.WorldToScreenPoint(position);
        // Points exactly on or beyond a screen edge count as off screen.
        return screenPosition.x > 0 && screenPosition.x < Screen.width && screenPosition.y > 0 && screenPosition.y < Screen.height;
    }
}
