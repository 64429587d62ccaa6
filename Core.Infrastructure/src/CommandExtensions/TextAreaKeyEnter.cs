/*
 * Attached Command property for TextBox, backed by TextAreaKeyEnterCommandBehavior. Each change of
 * Command goes through OnSetCommandCallback to GetOrCreateBehavior, which keeps exactly one
 * behaviour per TextBox in a private attached property, creating it on the first set and reusing
 * it after that. The new command is then assigned to that behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    public class TextAreaKeyEnter
    {
        /// <summary>
        /// Private storage for the per-TextBox behaviour, so only this class creates or replaces
        /// it.
        /// </summary>
        private static readonly DependencyProperty TextAreaKeyEnterCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("TextAreaKeyEnterCommandBehavior",
                                                typeof(TextAreaKeyEnterCommandBehavior),
                                                typeof(TextAreaKeyEnter), null);

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof (ICommand), typeof (TextAreaKeyEnter),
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
        /// Non-TextBox targets are skipped; when the binding clears the command, the behaviour
        /// stays attached with Command set to null.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject,
                                                 DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = dependencyObject as TextBox;
            if (textBox != null)
            {
                TextAreaKeyEnterCommandBehavior behavior = GetOrCreateBehavior(textBox);
                behavior.Command = e.NewValue as ICommand;
            }
        }

        /// <summary>
        /// Example: the first set creates and stores a behaviour; a second set finds that behaviour
        /// and returns it unchanged.
        /// </summary>
        private static TextAreaKeyEnterCommandBehavior GetOrCreateBehavior(TextBox textBox)
        {
            TextAreaKeyEnterCommandBehavior behavior =
                textBox.GetValue(TextAreaKeyEnterCommandBehaviorProperty) as TextAreaKeyEnterCommandBehavior;
            if (behavior == null)
            {
                behavior = new TextAreaKeyEnterCommandBehavior(textBox);
                textBox.SetValue(TextAreaKeyEnterCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    }
}
