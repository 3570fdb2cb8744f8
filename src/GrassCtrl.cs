/*
 * Marks tank entities as being inside a patch of grass, and changes the patch's collider and
 * material in response. Trigger callbacks write this patch's id into a tank entity's InGrass
 * component on enter and stay, and write 0 on exit. Entitas group update events feed that change
 * back. updateGrass switches the renderer's "_value" shader float for the local player's tank, and
 * updateCollider moves the box collider centre to targetPos. OnEnable subscribes both handlers and
 * resets the collider, and OnDisable must unsubscribe from the same groups and restore
 * colliderCenter.
 */
using Entitas;
using UnityEngine;

public class GrassCtrl : MonoBehaviour
{
    public int id;
    public Vector3 colliderCenter = Vector3.zero;
    public Vector3 targetPos = Vector3.zero;
    public BoxCollider boxCollider;
    public bool isGrassModle;
    public Renderer mRand;

    /// <summary>
    /// Cached in OnEnable so that OnDisable removes updateCollider from the same group instance it
    /// was added to.
    /// </summary>
    IGroup<GameEntity> grassGroup;

    public void SetId(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// Runs when an entity in the GrassP, GameObject and HoldOnTime group has a component replaced.
    /// Only grass model objects react, and only while holdOnTime is below 5 and the entity's
    /// inGrass id matches this patch. For example, holdOnTime 4 with a matching id moves the
    /// collider to targetPos, while 5 leaves it where it is.
    /// </summary>
    void updateCollider(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if(isGrassModle && gameObject.HasEntity() && entity.inGrass.id == id && entity.holdOnTime.value < 5)
        {
            boxCollider.center = targetPos;
        }
    }

    void updateGrass(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if(mRand == null)
        {
            return;
        }
        // Only the local player's tank (its ID equals MyInfoData.ID) changes this patch's
        // material. An InGrass id of 0 means outside all grass, so it never selects a patch, not
        // even one whose own id is 0.
        if(entity.hasID && entity.iD.ID == MyInfoData.ID)
        {
            if (entity.inGrass.id != 0 && entity.inGrass.id == id)
            {
                // Reading Renderer.material gives this renderer its own material instance, so the
                // value does not spread to other patches that share the asset.
                mRand.material.SetFloat("_value", 0.45f);
            }
            else
            {
                mRand.material.SetFloat("_value", 1f);
            }
        }
    }

    private void OnEnable()
    {
        if(isGrassModle)
        {
            boxCollider.enabled = true;
            // Clears any targetPos offset left by updateCollider, so a re-enabled patch starts
            // from colliderCenter.
            if (boxCollider.center != colliderCenter)
            {
                boxCollider.center = colliderCenter;
            }
        }
        grassGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.GrassP, GameMatcher.GameObject, GameMatcher.HoldOnTime));
        grassGroup.OnEntityUpdated += updateCollider;

        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.InGrass)).OnEntityUpdated += updateGrass;
    }

    private void OnDisable()
    {
        grassGroup.OnEntityUpdated -= updateCollider;

        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.InGrass)).OnEntityUpdated -= updateGrass;
        if (isGrassModle)
        {
            boxCollider.enabled = false;
            boxCollider.center = colliderCenter;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        // Only objects on the tank layer whose entity already has InGrass are tagged. Entities
        // without the component are skipped, not given one.
        if(col.gameObject.layer == LayerCtrl.instance.TankLayer && col.gameObject.GetEntity() != null && col.gameObject.GetEntity().hasInGrass)
        {
            col.gameObject.GetEntity().ReplaceInGrass(id);
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.layer == LayerCtrl.instance.TankLayer && col.gameObject.GetEntity() != null && col.gameObject.GetEntity().hasInGrass)
        {
            // Exit always writes 0, so leaving one patch while still overlapping another clears
            // the id until this method's OnTriggerStay on the other patch writes it back.
            col.gameObject.GetEntity().ReplaceInGrass(0);
        }
    }

    private void OnTriggerStay(Collider col)
    {
        // Checking the current id first avoids replacing the component, and raising update events,
        // on every physics step.
        if (col.gameObject.layer == LayerCtrl.instance.TankLayer && col.gameObject.GetEntity() != null && col.gameObject.GetEntity().hasInGrass &&  col.gameObject.GetEntity().inGrass.id != id)
        {
            col.gameObject.GetEntity().ReplaceInGrass(id);
        }
    }
}
