// Stand-in for Behavior Designer, the host that runs BehaviorTreeReference: running the referenced
// tree is the host's work and is not rebuilt here.
using System;

namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract class BehaviorReference
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TaskIconAttribute : Attribute
    {
        public TaskIconAttribute(string iconPath) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TaskDescriptionAttribute : Attribute
    {
        public TaskDescriptionAttribute(string description) { Description = description; }

        public string Description { get; }
    }
}
