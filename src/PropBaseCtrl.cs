/*
 * Drives a pickup prop that a tank or a tank's magnet collider touches: it records a collision
 * entity, turns off its collider, then flies toward the tank and finally flags its own entity for
 * destruction. OnEnable turns the collider and renderer back on and caches the tank group, so a
 * reused object can be picked up again. The flight runs as a coroutine started from moveTank.
 */
using Entitas;
using System.Collections;
using UnityEngine;

/// <summary>
/// 应用到属性道具上下两部分
/// </summary>
public class PropBaseCtrl : MonoBehaviour
{
    public Collider mCollider;
    public Renderer mRenderer;
    private IGroup<GameEntity> tankGroup;
    private Vector3 targetPos = Vector3.zero;
    private Vector3 screenPosition = Vector3.zero;
    private GameEntity tankEntity;
    void Start()
    {

    }

    void Update()
    {

    }
    private void OnEnable()
    {
        // The cached group is what findEntity searches, so magnet hits are only resolved while
        // this object is enabled.
        tankGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.Tank);
        if (!mCollider.enabled)
        {
            mCollider.enabled = true;
        }
        if (!mRenderer.enabled)
        {
            mRenderer.enabled = true;
        }
    }
    private void OnDisable()
    {
        tankGroup = null;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.HasEntity() && other.gameObject.layer == LayerCtrl.instance.TankLayer)
        {
            Contexts.sharedInstance.game.CreateEntity().AddCollision(gameObject.GetEntity(), other.gameObject.GetEntity());
            moveTank(other.gameObject.GetEntity());
        }
        else if (other.gameObject.HasEntity() && other.gameObject.layer == LayerCtrl.instance.MagnetLayer)
        {
            // 如果是吸铁石
            tankEntity = findEntity(other.gameObject.GetEntity().iD.ID);
            // The magnet's entity ID is matched against the tank group to get the owning tank;
            // null means no tank has that ID, and then nothing happens.
            if (tankEntity != null)
            {
                Contexts.sharedInstance.game.CreateEntity().AddCollision(gameObject.GetEntity(), tankEntity);
                moveTank(tankEntity, true);
            }
        }
    }
    private GameEntity findEntity(int id)
    {
        // Linear scan over a snapshot of the group that returns the first entity whose ID matches.
        foreach (var t in tankGroup.GetEntities())
        {
            if (t.iD.ID == id)
            {
                return t;
            }
        }
        return null;

    }
    void moveTank(GameEntity tank, bool magnetType = false)
    {
        // A magnet pickup keeps its renderer on, so it stays visible while flying in; a direct hit
        // hides it at once.
        if (!magnetType)
        {
            mRenderer.enabled = false;
        }
        mCollider.enabled = false;
        StartCoroutine(moveTankRotine(tank));
    }
    IEnumerator moveTankRotine(GameEntity tank)
    {
        yield return null;
        yield return null;
        if (tank.hasPosition)
        {

            // The target keeps the prop's own height, so it only chases the tank's x and z.
            targetPos = tank.position.position;
            targetPos.y = transform.position.y;
            if (isInScreen(transform.position))
            {
                // Stops once within the tank's x scale; with scale.x of 1 the prop halts about 1
                // unit from the tank. A prop that starts off-screen skips the flight entirely.
                while (tank.hasScale && Vector3.Distance(transform.position, targetPos) > tank.scale.scale.x)
                {
                    targetPos.x = tank.position.position.x;
                    targetPos.z = tank.position.position.z;
                    // Each frame covers 15% of the remaining gap, scaled by FPSCtrl.lerpValue.
                    transform.position = Vector3.Lerp(transform.position, targetPos, 0.15f * FPSCtrl.lerpValue);
                    yield return null;
                }
            }
        }
        // A restart or leaving the match ends the flight early; leaving destroys the pickup's entity too.
        if (gameObject.GetEntity().isEnabled) gameObject.GetEntity().isDestroy = true;
    }

    bool isInScreen(Vector3 position)
    {

        screenPosition = Camera.main.WorldToScreenPoint(position);
        // Bounds are strict, so a point exactly on a screen edge counts as off-screen.
        return (screenPosition.x > 0 && screenPosition.x < Screen.width && screenPosition.y > 0 && screenPosition.y < Screen.height);

    }
}
