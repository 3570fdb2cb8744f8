// Stand-in for Entitas (not the real library): a collector gathering the entities added to a group (a replace counts as removed and added again), and context.CreateCollector.
using System.Collections.Generic;

namespace Entitas
{
    public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity
    {
        readonly IGroup<TEntity> _group;
        readonly HashSet<TEntity> _collectedEntities = new HashSet<TEntity>();

        public Collector(IGroup<TEntity> group)
        {
            _group = group;
            Activate();
        }

        public int count { get { return _collectedEntities.Count; } }
        public IEnumerable<TEntity> collectedEntities { get { return _collectedEntities; } }

        public void Activate()
        {
            _group.OnEntityAdded -= AddEntity;
            _group.OnEntityAdded += AddEntity;
        }

        public void Deactivate()
        {
            _group.OnEntityAdded -= AddEntity;
            ClearCollectedEntities();
        }

        public void ClearCollectedEntities() { _collectedEntities.Clear(); }

        void AddEntity(IGroup<TEntity> group, TEntity entity, int index, IComponent component) { _collectedEntities.Add(entity); }
    }

    public static class CollectorContextExtension
    {
        /// <summary>A collector of the entities added to the matcher's group.</summary>
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity
        {
            return new Collector<TEntity>(context.GetGroup(matcher));
        }
    }
}
