/*
 * Runs the bound command each time the control raises Loaded. It first sets CommandParameter to
 * the control itself, so any earlier parameter is replaced.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    public class ControlLoadedCommandBehavior : CommandBehaviorBase<Control>
    {
        public ControlLoadedCommandBehavior(Control targetObject) : base(targetObject)
        {
            targetObject.Loaded += TargetObjectLoaded;
        }

        private void TargetObjectLoaded(object sender, RoutedEventArgs e)
        {
            CommandParameter = sender;
            ExecuteCommand();
        }
    }
}
