/*
 * Runs the bound command each time the text box raises Loaded, with CommandParameter set to that
 * text box, which replaces any parameter set earlier.
 */
using System.Windows.Controls;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    public class TextAreaLoadedCommandBehavior : CommandBehaviorBase<TextBox>
    {
        public TextAreaLoadedCommandBehavior(TextBox targetObject) : base(targetObject)
        {
            targetObject.Loaded += TargetObjectLoaded;
        }

        private void TargetObjectLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CommandParameter = sender;
            ExecuteCommand();
        }
    }

}
