// Stand-in for Entitas (not the real library): an entity holding its components by index and raising the component events.
using System;

namespace Entitas
{
    public class Entity : IEntity
    {
        public event EntityComponentChanged OnComponentAdded;
        public event EntityComponentChanged OnComponentRemoved;
        public event EntityComponentReplaced OnComponentReplaced;
        internal event Action<Entity> OnDestroyEntity;

        IComponent[] _components;
        int _creationIndex;
        bool _isEnabled;

        public int creationIndex { get { return _creationIndex; } }
        public bool isEnabled { get { return _isEnabled; } }

        internal void Initialize(int creationIndex, int totalComponents)
        {
            _creationIndex = creationIndex;
            _components = new IComponent[totalComponents];
            _isEnabled = true;
        }

        public void AddComponent(int index, IComponent component)
        {
            if (!_isEnabled) throw new InvalidOperationException("Cannot add component " + index + " to destroyed entity " + this);
            if (HasComponent(index)) throw new InvalidOperationException("Entity " + this + " already has component " + index);
            _components[index] = component;
            if (OnComponentAdded != null) OnComponentAdded(this, index, component);
        }

        public void RemoveComponent(int index)
        {
            if (!_isEnabled) throw new InvalidOperationException("Cannot remove component " + index + " from destroyed entity " + this);
            if (!HasComponent(index)) throw new InvalidOperationException("Entity " + this + " does not have component " + index);
            Replace(index, null);
        }

        /// <summary>Adds the component if missing, otherwise swaps it in and raises OnComponentReplaced.</summary>
        public void ReplaceComponent(int index, IComponent component)
        {
            if (!_isEnabled) throw new InvalidOperationException("Cannot replace component " + index + " on destroyed entity " + this);
            if (HasComponent(index)) Replace(index, component);
            else if (component != null) AddComponent(index, component);
        }

        void Replace(int index, IComponent replacement)
        {
            // The removed or replaced component is simply dropped here, whereas Entitas pushes it
            // onto a component pool for reuse by later components of that index.
            var previous = _components[index];
            if (replacement != null)
            {
                _components[index] = replacement;
                if (OnComponentReplaced != null) OnComponentReplaced(this, index, previous, replacement);
            }
            else
            {
                _components[index] = null;
                if (OnComponentRemoved != null) OnComponentRemoved(this, index, previous);
            }
        }

        public IComponent GetComponent(int index)
        {
            if (!HasComponent(index)) throw new InvalidOperationException("Entity " + this + " does not have component " + index);
            return _components[index];
        }

        public bool HasComponent(int index) { return _components[index] != null; }

        public void RemoveAllComponents()
        {
            for (int i = 0; i < _components.Length; i++) if (_components[i] != null) Replace(i, null);
        }

        /// <summary>Removes every component and takes the entity out of its context; it stays disabled.</summary>
        public void Destroy()
        {
            if (!_isEnabled) throw new InvalidOperationException("Cannot destroy destroyed entity " + this);
            RemoveAllComponents();
            _isEnabled = false;
            if (OnDestroyEntity != null) OnDestroyEntity(this);
            OnComponentAdded = null;
            OnComponentRemoved = null;
            OnComponentReplaced = null;
            OnDestroyEntity = null;
        }

        /// <summary>
        /// Gives only Entity_ and the creation index, whereas Entitas's ToString also lists the
        /// entity's components.
        /// </summary>
        public override string ToString() { return "Entity_" + _creationIndex; }
    }
}
