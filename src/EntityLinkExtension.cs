using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Links a view GameObject to its game entity, both ways: the object finds its entity and the
/// entity's GameObject component holds the object. A pooled object keeps its last link until it
/// is linked again, so a caller may get an entity that is no longer enabled.
/// </summary>
public static class EntityLinkExtension
{
    static readonly ConditionalWeakTable<GameObject, GameEntity> links = new ConditionalWeakTable<GameObject, GameEntity>();

    public static void LinkEntity(this GameObject gameObject, GameEntity entity)
    {
        links.AddOrUpdate(gameObject, entity);
        entity.ReplaceGameObject(gameObject);
    }

    /// <summary>Whether this object has been linked to an entity.</summary>
    public static bool HasEntity(this GameObject gameObject)
    {
        GameEntity entity;
        return links.TryGetValue(gameObject, out entity);
    }

    /// <summary>The linked entity, or null when the object was never linked.</summary>
    public static GameEntity GetEntity(this GameObject gameObject)
    {
        GameEntity entity;
        links.TryGetValue(gameObject, out entity);
        return entity;
    }

    public static GameEntity GetEntity(this Collider collider)
    {
        return collider.gameObject.GetEntity();
    }
}
