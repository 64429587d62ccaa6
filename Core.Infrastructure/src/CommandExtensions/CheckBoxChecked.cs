/*
 * Attached Command property for CheckBox that connects the command to a
 * CheckBoxCheckedCommandBehavior, so checking the box runs it. Setting Command invokes
 * OnSetCommandCallback, which looks up the behaviour kept in the private CheckBoxChecked attached
 * property, creates and stores it if it is absent, and assigns the new command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Core.Infrastructure.CommandExtensions
{
   public class CheckBoxChecked
    {
        private static readonly DependencyProperty CheckBoxCheckedProperty =
            DependencyProperty.RegisterAttached("CheckBoxChecked",
                                                typeof (CheckBoxCheckedCommandBehavior),
                                                typeof (CheckBoxChecked), null);

        /// <summary>
        /// This property field is private; code outside sets it through SetCommand and reads it
        /// through GetCommand.
        /// </summary>
        private static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof (ICommand), typeof (CheckBoxChecked),
                                                new PropertyMetadata(OnSetCommandCallback));

        public static void SetCommand(CheckBox checkBox, ICommand command)
        {
            checkBox.SetValue(CommandProperty, command);
        }

        public static ICommand GetCommand(CheckBox checkBox)
        {
            return checkBox.GetValue(CommandProperty) as ICommand;
        }

        /// <summary>
        /// Only CheckBox targets are handled; clearing the value leaves the behaviour subscribed
        /// with a null Command.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject,
                                                 DependencyPropertyChangedEventArgs e)
        {
            CheckBox checkBox = dependencyObject as CheckBox;
            if (checkBox != null)
            {
                CheckBoxCheckedCommandBehavior behavior = GetOrCreateBehavior(checkBox);
                behavior.Command = e.NewValue as ICommand;
            }
        }

        /// <summary>
        /// Example: setting the command twice on one CheckBox creates one behaviour, so Checked is
        /// handled once per check.
        /// </summary>
        private static CheckBoxCheckedCommandBehavior GetOrCreateBehavior(CheckBox checkBox)
        {
            CheckBoxCheckedCommandBehavior behavior =
                checkBox.GetValue(CheckBoxCheckedProperty) as
                CheckBoxCheckedCommandBehavior;
            if (behavior == null)
            {
                behavior = new CheckBoxCheckedCommandBehavior(checkBox);
                checkBox.SetValue(CheckBoxCheckedProperty, behavior);
            }

            return behavior;
        }
    }
}
