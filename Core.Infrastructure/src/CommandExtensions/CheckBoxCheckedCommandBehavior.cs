/*
 * Runs the bound command each time a CheckBox becomes checked; unchecking does not run it.
 */
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows;
using System.Windows.Controls;

namespace Core.Infrastructure.CommandExtensions
{
   public class CheckBoxCheckedCommandBehavior : CommandBehaviorBase<CheckBox>
    {
       public CheckBoxCheckedCommandBehavior(CheckBox targetObject) : base(targetObject)
       {
           targetObject.Checked += TargetObjectChecked;
       }

       private void TargetObjectChecked(object sender, RoutedEventArgs e)
       {
           // CommandParameter is not set here, so the command gets whatever parameter the
           // behaviour already holds.
           ExecuteCommand();
       }
    }
}
