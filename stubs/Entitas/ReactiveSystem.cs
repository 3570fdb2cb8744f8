// Stand-in for Entitas (not the real library): a system that runs once per Execute on the entities its collector gathered that still pass Filter.
using System.Collections.Generic;

namespace Entitas
{
    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : class, IEntity
    {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context) { _collector = GetTrigger(context); }

        protected ReactiveSystem(ICollector<TEntity> collector) { _collector = collector; }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Activate() { _collector.Activate(); }
        public void Deactivate() { _collector.Deactivate(); }
        public void Clear() { _collector.ClearCollectedEntities(); }

        public void Execute()
        {
            if (_collector.count == 0) return;
            // Entitas retains each entity it buffers here and releases it after Execute; this stub
            // keeps no such hold on the entities.
            foreach (var e in _collector.collectedEntities) if (Filter(e)) _buffer.Add(e);
            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0) return;
            try { Execute(_buffer); }
            finally { _buffer.Clear(); }
        }

        public override string ToString() { return "ReactiveSystem(" + GetType().Name + ")"; }
    }
}
