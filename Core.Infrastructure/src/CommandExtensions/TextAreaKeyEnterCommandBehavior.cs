/*
 * Runs the bound command when Enter is pressed in a text box, passing the box's current Text as
 * the parameter. Any other key returns without touching the parameter or running the command.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    public class TextAreaKeyEnterCommandBehavior : CommandBehaviorBase<TextBox>
    {
        public TextAreaKeyEnterCommandBehavior(TextBox targetObject) : base(targetObject)
        {
            targetObject.KeyDown += TargetObjectKeyDown;
        }

        private void TargetObjectKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter)
                return;
            
            CommandParameter = ((TextBox) sender).Text;
            ExecuteCommand();
        }
    }
}
