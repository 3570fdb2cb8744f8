// Stand-in for Entitas (not the real library): the component, entity, context and system interfaces and the event delegates.
using System.Collections.Generic;

namespace Entitas
{
    public interface IComponent { }

    public delegate void EntityComponentChanged(IEntity entity, int index, IComponent component);
    public delegate void EntityComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent);
    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component) where TEntity : class, IEntity;
    public delegate void GroupUpdated<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent previousComponent, IComponent newComponent) where TEntity : class, IEntity;

    /// <summary>
    /// Entitas's IEntity also declares members that add, remove and replace components and destroy
    /// the entity; this stub declares only these events and reads.
    /// </summary>
    public interface IEntity
    {
        event EntityComponentChanged OnComponentAdded;
        event EntityComponentChanged OnComponentRemoved;
        event EntityComponentReplaced OnComponentReplaced;
        int creationIndex { get; }
        bool isEnabled { get; }
        bool HasComponent(int index);
        IComponent GetComponent(int index);
    }

    /// <summary>
    /// Entitas's IContext also declares more, such as count and GetEntities; this stub has only
    /// these three members.
    /// </summary>
    public interface IContext<TEntity> where TEntity : class, IEntity
    {
        TEntity CreateEntity();
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
        void DestroyAllEntities();
    }

    public interface IGroup<TEntity> where TEntity : class, IEntity
    {
        event GroupChanged<TEntity> OnEntityAdded;
        event GroupChanged<TEntity> OnEntityRemoved;
        event GroupUpdated<TEntity> OnEntityUpdated;
        int count { get; }
        TEntity[] GetEntities();
        TEntity GetSingleEntity();
    }

    public interface IMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface ICollector<TEntity> where TEntity : class, IEntity
    {
        int count { get; }
        IEnumerable<TEntity> collectedEntities { get; }
        void Activate();
        void Deactivate();
        void ClearCollectedEntities();
    }

    public interface ISystem { }
    public interface IInitializeSystem : ISystem { void Initialize(); }
    public interface IExecuteSystem : ISystem { void Execute(); }
    public interface ICleanupSystem : ISystem { void Cleanup(); }
    public interface ITearDownSystem : ISystem { void TearDown(); }
    public interface IReactiveSystem : IExecuteSystem
    {
        void Activate();
        void Deactivate();
        void Clear();
    }
}
