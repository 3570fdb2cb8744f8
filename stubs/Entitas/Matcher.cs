// Stand-in for Entitas (not the real library): a matcher that an entity passes when it has all of the given components; equal when the indices are.
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    /// <summary>
    /// An entity passes when it holds every listed component index; indices are deduplicated and
    /// sorted, so equal sets compare and hash equal.
    /// </summary>
    public class Matcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity
    {
        readonly int[] _allOfIndices;

        Matcher(IEnumerable<int> indices) { _allOfIndices = indices.Distinct().OrderBy(i => i).ToArray(); }

        public int[] indices { get { return _allOfIndices; } }

        public static IMatcher<TEntity> AllOf(params int[] indices) { return new Matcher<TEntity>(indices); }

        public static IMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) { return new Matcher<TEntity>(matchers.SelectMany(m => m.indices)); }

        public bool Matches(TEntity entity)
        {
            foreach (var i in _allOfIndices) if (!entity.HasComponent(i)) return false;
            return true;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Matcher<TEntity>;
            return other != null && other._allOfIndices.SequenceEqual(_allOfIndices);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (var i in _allOfIndices) hash = hash * 31 + i;
            return hash;
        }

        public override string ToString() { return "AllOf(" + string.Join(", ", _allOfIndices) + ")"; }
    }
}
