using System.Windows.Controls;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    /// <summary>
    /// Runs the bound command when the box becomes unchecked; the handler name reads Checked but it
    /// is attached to Unchecked.
    /// </summary>
    public class CheckBoxUncheckedCommandBehavior : CommandBehaviorBase<CheckBox>
    {
        public CheckBoxUncheckedCommandBehavior(CheckBox targetObject) : base(targetObject)
        {
            targetObject.Unchecked += TargetObjectChecked;
        }

        private void TargetObjectChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            ExecuteCommand();
        }
    }
}
