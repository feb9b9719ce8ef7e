/*
 * Checks by reflection that BehaviorTreeReference derives from BehaviorReference and carries a
 * task description starting with the expected sentence.
 */
using System.Reflection;
using BehaviorDesigner.Runtime.Tasks;
using Xunit;

public class BehaviorTreeReferenceTests
{
    [Fact]
    public void Is_a_behavior_reference_with_its_task_description()
    {
        Assert.IsAssignableFrom<BehaviorReference>(new BehaviorTreeReference());
        Assert.StartsWith("Behavior Tree Reference allows you to run another behavior tree",
            typeof(BehaviorTreeReference).GetCustomAttribute<TaskDescriptionAttribute>().Description);
    }
}
