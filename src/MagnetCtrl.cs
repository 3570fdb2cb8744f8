/*
 * Grows a sphere trigger to a radius supplied by an entity and keeps it on the position of the
 * tank with the same ID. OnEnable subscribes to added MagnetGo/PropValue entities and updated
 * Tank/Position entities, both filtered by ID, then starts the growth coroutine. OnDisable sets
 * the radius to 0 and unsubscribes.
 */
using Entitas;
using System.Collections;
using UnityEngine;

public class MagnetCtrl : MonoBehaviour
{
    public SphereCollider sphereCollider;
    public int ID;
    public float range;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnEnable()
    {
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.MagnetGo, GameMatcher.PropValue)).OnEntityAdded += setRange;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Position)).OnEntityUpdated += move;
        Show();
    }
    private void OnDisable()
    {
        Hide();
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.MagnetGo, GameMatcher.PropValue)).OnEntityAdded -= setRange;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Position)).OnEntityUpdated -= move;

    }
    private void OnDestroy()
    {

    }
    void Show()
    {
        StartCoroutine("ShowRotine");
    }
    IEnumerator ShowRotine()
    {
        yield return null;
        // Waits until setRange has supplied a non-zero range, then eases the radius toward it.
        // Lerp by 0.1 times FPSCtrl.lerpValue closes that fraction of the gap each frame. For
        // example, going from radius 0 to range 5 with a factor of 0.1 gives 0.5, then 0.95.
        while(range == 0)
        {
            yield return null;
        }
        while(sphereCollider.radius <range)
        {
            sphereCollider.radius = Mathf.Lerp(sphereCollider.radius, range, 0.1f * FPSCtrl.lerpValue);
            yield return null;
        }
    }
    void Hide()
    {
        sphereCollider.radius = 0;
    }
    void setRange(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        // Only the entity whose ID matches this object's ID sets the range. range is never reset,
        // so after a re-enable the radius grows straight back to the last value.
        if( entity.iD.ID == ID)
        {
            range = entity.propValue.value;
        }
    }

    void move(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if(entity.iD.ID == ID)
        {
            transform.position = entity.position.position;
        }
    }


}
