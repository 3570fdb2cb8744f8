/*
 * Handles a bottom prop module: when a tank enters the trigger, the tank's HaveWhichPropType is
 * replaced with this module's type, true and BattlePropType.none. The collider is then disabled
 * and a coroutine pulls the module toward the tank before flagging the module's entity for
 * destruction. OnEnable restores the collider and renderer and refreshes the tank group.
 */
using Entitas;
using System.Collections;
using UnityEngine;
/// <summary>
/// 应用到底部道具模块
/// </summary>
public class PropModleBaseCtrl : MonoBehaviour
{
    public Collider mCollider;
    public Renderer mRenderer;
    public PropsModleType propsModleType;
    private IGroup<GameEntity> tankGroup;
    private Vector3 targetPos = Vector3.zero;
    private Vector3 screenPosition = Vector3.zero;
    void Start()
    {

    }

    void Update()
    {

    }
    private void OnEnable()
    {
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
            // Replace works whether or not the tank already has the component, so the last module
            // touched wins.
            other.gameObject.GetEntity().ReplaceHaveWhichPropType(propsModleType, true, BattlePropType.none);
            moveTank(other.gameObject.GetEntity());
        }

    }
    void moveTank(GameEntity tank)
    {
        // Unlike a direct hit on PropBaseCtrl, the renderer stays on here, so the module is seen
        // flying in.
        mCollider.enabled = false;
        StartCoroutine(moveRotine(tank));
    }
    IEnumerator moveRotine(GameEntity tank)
    {
        yield return null;
        yield return null;
        if (tank.hasPosition)
        {
            targetPos = tank.position.position;
            targetPos.y = transform.position.y;
            if (isInScreen(transform.position))
            {
                // Only x and z track the tank each frame; the loop ends within the tank's x scale,
                // or at once if the tank loses its scale.
                while (tank.hasScale && Vector3.Distance(transform.position, targetPos) > tank.scale.scale.x)
                {
                    targetPos.x = tank.position.position.x;
                    targetPos.z = tank.position.position.z;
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
        // Strict bounds; a point on a screen edge counts as outside.
        return (screenPosition.x > 0 && screenPosition.x < Screen.width && screenPosition.y > 0 && screenPosition.y < Screen.height);
    }
}
