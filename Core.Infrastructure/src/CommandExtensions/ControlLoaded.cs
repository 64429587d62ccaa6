/*
 * Attached Command property for any Control, backed by one ControlLoadedCommandBehavior per
 * control. A change of the property runs OnSetCommandCallback, which finds the behaviour in the
 * private ControlLoaded attached property, or creates and stores it there, then passes it the new
 * command. Repeated sets therefore update one behaviour rather than adding another.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Core.Infrastructure.CommandExtensions
{
    public class ControlLoaded
    {
        /// <summary>
        /// Hidden slot holding the behaviour, registered under a different name from the public
        /// Command property.
        /// </summary>
        private static readonly DependencyProperty ControlLoadedProperty =
            DependencyProperty.RegisterAttached("ControlLoaded",
                                                typeof(ControlLoadedCommandBehavior),
                                                typeof(ControlLoaded), null);

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof (ICommand), typeof (ControlLoaded),
                                                new PropertyMetadata(OnSetCommandCallback));

        public static void SetCommand(Control control, ICommand command)
        {
            control.SetValue(CommandProperty, command);
        }

        public static ICommand GetCommand(Control control)
        {
            return control.GetValue(CommandProperty) as ICommand;
        }

        /// <summary>
        /// Only Control instances get a behaviour; a null or non-ICommand new value leaves Command
        /// null on the existing behaviour.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject,
                                                 DependencyPropertyChangedEventArgs e)
        {
            Control control = dependencyObject as Control;
            if (control != null)
            {
                ControlLoadedCommandBehavior behavior = GetOrCreateBehavior(control);
                behavior.Command = e.NewValue as ICommand;
            }
        }

        private static ControlLoadedCommandBehavior GetOrCreateBehavior(Control control)
        {
            ControlLoadedCommandBehavior behavior =
                control.GetValue(ControlLoadedProperty) as
                ControlLoadedCommandBehavior;
            if (behavior == null)
            {
                behavior = new ControlLoadedCommandBehavior(control);
                control.SetValue(ControlLoadedProperty, behavior);
            }

            return behavior;
        }
    }
}
