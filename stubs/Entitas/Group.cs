// Stand-in for Entitas (not the real library): the live set of a context's entities that pass a matcher, raising its events synchronously.
using System.Collections.Generic;

namespace Entitas
{
    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity
    {
        public event GroupChanged<TEntity> OnEntityAdded;
        public event GroupChanged<TEntity> OnEntityRemoved;
        public event GroupUpdated<TEntity> OnEntityUpdated;

        readonly IMatcher<TEntity> _matcher;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;

        public Group(IMatcher<TEntity> matcher) { _matcher = matcher; }

        public IMatcher<TEntity> matcher { get { return _matcher; } }
        public int count { get { return _entities.Count; } }

        /// <summary>Adds or removes the entity without events (used while the group is being filled).</summary>
        public void HandleEntitySilently(TEntity entity)
        {
            if (_matcher.Matches(entity)) { if (_entities.Add(entity)) _entitiesCache = null; }
            else if (_entities.Remove(entity)) _entitiesCache = null;
        }

        /// <summary>Updates membership and returns the event to raise (Added, Removed or none), as Entitas does.</summary>
        public GroupChanged<TEntity> HandleEntity(TEntity entity)
        {
            if (_matcher.Matches(entity))
            {
                if (!_entities.Add(entity)) return null;
                _entitiesCache = null;
                return OnEntityAdded;
            }
            if (!_entities.Remove(entity)) return null;
            _entitiesCache = null;
            return OnEntityRemoved;
        }

        /// <summary>A replaced component of a member: removed, added, then updated, as Entitas raises them.</summary>
        public void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent)
        {
            if (!_entities.Contains(entity)) return;
            if (OnEntityRemoved != null) OnEntityRemoved(this, entity, index, previousComponent);
            if (OnEntityAdded != null) OnEntityAdded(this, entity, index, newComponent);
            if (OnEntityUpdated != null) OnEntityUpdated(this, entity, index, previousComponent, newComponent);
        }

        public TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        /// <summary>The only member, or null; more than one is an error.</summary>
        public TEntity GetSingleEntity()
        {
            if (_entities.Count > 1) throw new System.InvalidOperationException("Group " + _matcher + " holds " + _entities.Count + " entities, expected one");
            foreach (var e in _entities) return e;
            return null;
        }

        public override string ToString() { return "Group(" + _matcher + ")"; }
    }
}
