/*
 * Syncs a shell's GameObject with its entity and turns physics collisions into entity data. While
 * enabled it listens to the group of entities having Shell, Position and Rotation, and copies
 * position and rotation onto the transform whenever its own entity is updated. OnCollisionEnter
 * adjusts the entity's position or heading, then records the hit object in CreatHit for other code
 * to handle.
 */
using Entitas;
using UnityEngine;

public class ShellCtrl : MonoBehaviour
{
    public TrailRenderer trailRenderer;
    float radius;
    GameEntity entity;
    float hurtValue;
    float daodanHurtValue;
    GameContext ctx;
    IGroup<GameEntity> shells;
    private void Awake()
    {
        ctx = Contexts.sharedInstance.game;
    }
    void Start()
    {

    }

    void Update()
    {

    }
    private void OnEnable()
    {

        shells = ctx.GetGroup(GameMatcher.AllOf(GameMatcher.Shell, GameMatcher.Position, GameMatcher.Rotation));
        // The handler fires for every shell in the group, so move filters down to this object's
        // entity.
        shells.OnEntityUpdated += move;

        // Clearing before enabling stops the trail from drawing a streak from where a reused shell
        // last was.
        if (trailRenderer != null && !trailRenderer.enabled)
        {
            trailRenderer.Clear();
            trailRenderer.enabled = true;
        }
    }
    private void OnDisable()
    {
        // Unsubscribing here pairs with OnEnable, so a disabled shell stops receiving updates.
        shells.OnEntityUpdated -= move;
        if (trailRenderer != null && trailRenderer.enabled)
        {
            trailRenderer.enabled = false;
            trailRenderer.Clear();
        }

    }
    void move(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity == gameObject.GetEntity())
        {
            transform.position = gameObject.GetEntity().position.position;
            transform.rotation = gameObject.GetEntity().rotation.rotation;
        }
    }
    private void OnCollisionEnter(Collision col)
    {
        entity = gameObject.GetEntity();
        if (entity == null) return;
        ContactPoint contact = col.contacts[0];
        Vector3 point = contact.point;
        // A tank whose ID matches the shell's own returns early, so no CreatHit is recorded; any
        // other tank moves the shell 0.1 units back along its forward from the contact point.
        if (col.gameObject.layer == LayerCtrl.instance.TankLayer)
        {
            //撞到自己
            if (entity.hasID && entity.iD.ID == col.gameObject.GetEntity().iD.ID)
            {
                return;
            }
            if (entity.hasPosition)
            {
                entity.ReplacePosition(point - transform.forward * 0.1f);
            }

        }
        if (col.gameObject.layer == LayerCtrl.instance.SceneLayer)
        {
            if (entity.hasElastic && entity.elastic.elastic)
            {

                Vector3 v = transform.forward;
                Vector3 Reflectvec = Vector3.Reflect(v, contact.normal);
                // Dropping y keeps the bounce horizontal: forward (1,0,0) against a wall normal
                // (-1,0,0) becomes heading (-1,0,0).
                Vector3 RE = new Vector3(Reflectvec.x, 0, Reflectvec.z);
                entity.ReplaceRotation(Quaternion.LookRotation(RE.normalized));
            }
        }

        // Entitas Add throws if the component already exists, so an existing one is replaced
        // instead.
        if (!entity.hasCreatHit)
        {
            entity.AddCreatHit(col.gameObject);
        }
        else
        {
            entity.ReplaceCreatHit(col.gameObject);
        }
    }
}
