/*
 * Attached Command property for TextBox that hands the command to a TextAreaLoadedCommandBehavior.
 * Setting the property calls OnSetCommandCallback, which reuses the behaviour stored on that
 * TextBox in a private attached property, or creates and stores one, then assigns the new command
 * to it. One behaviour therefore exists per TextBox, however often the command is changed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    public class TextAreaLoaded
    {
        /// <summary>
        /// Per-TextBox slot for the behaviour; only GetOrCreateBehavior reads or writes it.
        /// </summary>
        private static readonly DependencyProperty TextAreaLoadedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("TextAreaLoadedCommandBehavior",
                                                typeof(TextAreaLoadedCommandBehavior),
                                                typeof(TextAreaLoaded), null);

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof (ICommand), typeof (TextAreaLoaded),
                                                new PropertyMetadata(OnSetCommandCallback));

        public static void SetCommand(TextBox textBox, ICommand command)
        {
            textBox.SetValue(CommandProperty, command);
        }

        public static ICommand GetCommand(TextBox textBox)
        {
            return textBox.GetValue(CommandProperty) as ICommand;
        }

        /// <summary>
        /// Controls other than TextBox are ignored; a cleared or non-ICommand value sets the
        /// behaviour's Command to null but leaves the behaviour in place.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject,
                                                 DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = dependencyObject as TextBox;
            if (textBox != null)
            {
                TextAreaLoadedCommandBehavior behavior = GetOrCreateBehavior(textBox);
                behavior.Command = e.NewValue as ICommand;
            }
        }

        private static TextAreaLoadedCommandBehavior GetOrCreateBehavior(TextBox textBox)
        {
            TextAreaLoadedCommandBehavior behavior =
                textBox.GetValue(TextAreaLoadedCommandBehaviorProperty) as TextAreaLoadedCommandBehavior;
            if (behavior == null)
            {
                behavior = new TextAreaLoadedCommandBehavior(textBox);
                textBox.SetValue(TextAreaLoadedCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    }
}
