// Stand-in for Entitas (not the real library): Systems, running its added systems' Initialize, Execute, Cleanup and TearDown in the order they were added.
using System.Collections.Generic;

namespace Entitas
{
    /// <summary>
    /// Entitas's Systems also has ActivateReactiveSystems and DeactivateReactiveSystems; of the
    /// calls on reactive systems, this stub offers only ClearReactiveSystems.
    /// </summary>
    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem
    {
        protected readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        protected readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        protected readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        protected readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public virtual Systems Add(ISystem system)
        {
            var initializeSystem = system as IInitializeSystem;
            if (initializeSystem != null) _initializeSystems.Add(initializeSystem);
            var executeSystem = system as IExecuteSystem;
            if (executeSystem != null) _executeSystems.Add(executeSystem);
            var cleanupSystem = system as ICleanupSystem;
            if (cleanupSystem != null) _cleanupSystems.Add(cleanupSystem);
            var tearDownSystem = system as ITearDownSystem;
            if (tearDownSystem != null) _tearDownSystems.Add(tearDownSystem);
            return this;
        }

        public virtual void Initialize() { foreach (var s in _initializeSystems) s.Initialize(); }
        public virtual void Execute() { foreach (var s in _executeSystems) s.Execute(); }
        public virtual void Cleanup() { foreach (var s in _cleanupSystems) s.Cleanup(); }
        public virtual void TearDown() { foreach (var s in _tearDownSystems) s.TearDown(); }

        /// <summary>Empties every reactive system's collector, in nested Systems too.</summary>
        public void ClearReactiveSystems()
        {
            foreach (var s in _executeSystems)
            {
                var reactiveSystem = s as IReactiveSystem;
                if (reactiveSystem != null) reactiveSystem.Clear();
                var nested = s as Systems;
                if (nested != null) nested.ClearReactiveSystems();
            }
        }
    }
}
