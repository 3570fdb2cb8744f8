// Stand-in for Entitas (not the real library): a context creating entities and keeping every group up to date as their components change.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public class Context<TEntity> : IContext<TEntity> where TEntity : Entity
    {
        readonly int _totalComponents;
        readonly Func<TEntity> _entityFactory;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        int _creationIndex;

        public Context(int totalComponents, Func<TEntity> entityFactory)
        {
            _totalComponents = totalComponents;
            _entityFactory = entityFactory;
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        public TEntity CreateEntity()
        {
            // A new entity is made on every call; Entitas reuses destroyed entities from a pool
            // once they are released, which this stub never does.
            var entity = _entityFactory();
            entity.Initialize(_creationIndex++, _totalComponents);
            _entities.Add(entity);
            entity.OnComponentAdded += UpdateGroupsComponentAddedOrRemoved;
            entity.OnComponentRemoved += UpdateGroupsComponentAddedOrRemoved;
            entity.OnComponentReplaced += UpdateGroupsComponentReplaced;
            entity.OnDestroyEntity += e => _entities.Remove((TEntity)e);
            return entity;
        }

        public TEntity[] GetEntities()
        {
            var array = new TEntity[_entities.Count];
            _entities.CopyTo(array);
            return array;
        }

        /// <summary>Destroys every entity of the context; groups stay and are empty afterwards.</summary>
        public void DestroyAllEntities()
        {
            foreach (var e in GetEntities()) e.Destroy();
        }

        /// <summary>One group per matcher: an equal matcher returns the same group.</summary>
        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher)
        {
            Group<TEntity> group;
            if (_groups.TryGetValue(matcher, out group)) return group;
            group = new Group<TEntity>(matcher);
            foreach (var e in _entities) group.HandleEntitySilently(e);
            _groups.Add(matcher, group);
            foreach (var i in matcher.indices)
            {
                if (_groupsForIndex[i] == null) _groupsForIndex[i] = new List<Group<TEntity>>();
                _groupsForIndex[i].Add(group);
            }
            return group;
        }

        void UpdateGroupsComponentAddedOrRemoved(IEntity entity, int index, IComponent component)
        {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            // Every group's membership is updated before any of their events is raised.
            var tEntity = (TEntity)entity;
            var snapshot = groups.ToArray();
            var events = new GroupChanged<TEntity>[snapshot.Length];
            for (int i = 0; i < snapshot.Length; i++) events[i] = snapshot[i].HandleEntity(tEntity);
            for (int i = 0; i < snapshot.Length; i++) if (events[i] != null) events[i](snapshot[i], tEntity, index, component);
        }

        void UpdateGroupsComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent)
        {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            foreach (var g in groups.ToArray()) g.UpdateEntity((TEntity)entity, index, previousComponent, newComponent);
        }
    }
}
