/*
 * Runs the bound command from a check box's Unchecked event and leaves CommandParameter untouched.
 * The handler subscribed in the constructor keeps the behavior reachable for as long as the box
 * is.
 */
using System.Windows.Controls;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    /// <summary>
    /// Runs the bound command when the box becomes unchecked.
    /// </summary>
    public class CheckBoxUncheckedCommandBehavior : CommandBehaviorBase<CheckBox>
    {
        public CheckBoxUncheckedCommandBehavior(CheckBox targetObject) : base(targetObject)
        {
            targetObject.Unchecked += TargetObjectUnchecked;
        }

        private void TargetObjectUnchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            ExecuteCommand();
        }
    }
}
