// Stand-in for Entitas (not the real library): the code-generation attributes put on components.
using System;

namespace Entitas.CodeGeneration.Attributes
{
    /// <summary>Names the context a component belongs to; the generated [Game]/[Input] derive from it.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct, AllowMultiple = true)]
    public class ContextAttribute : Attribute
    {
        public readonly string contextName;
        public ContextAttribute(string contextName) { this.contextName = contextName; }
    }

    /// <summary>Marks a component that at most one entity of its context carries.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
    public class UniqueAttribute : Attribute { }
}
