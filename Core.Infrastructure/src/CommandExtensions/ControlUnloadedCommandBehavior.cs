/*
 * Runs the bound command when a Control is unloaded, passing the control itself as the parameter.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    public class ControlUnloadedCommandBehavior : CommandBehaviorBase<Control>
    {
        public ControlUnloadedCommandBehavior(Control targetObject)
            : base(targetObject)
        {
            targetObject.Unloaded += TargetObjectUnloaded;
        }

        private void TargetObjectUnloaded(object sender, RoutedEventArgs e)
        {
            // Set again on each unload, so the command gets the control that raised the event.
            CommandParameter = sender;
            ExecuteCommand();
        }
    }
}
