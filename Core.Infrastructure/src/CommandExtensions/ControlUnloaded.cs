using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Core.Infrastructure.CommandExtensions
{
    /// <summary>
    /// Attached Command property that runs a command when a Control unloads.
    /// </summary>
    public class ControlUnloaded
    {
        /// <summary>
        ///   Registers a dependency property as backing store for the command behavior.
        /// </summary>
        /// <returns>The <see cref="DependencyProperty"/></returns>
        private static readonly DependencyProperty ControlUnloadedProperty =
            DependencyProperty.RegisterAttached
                (
                    "ControlUnloaded",
                    typeof (ControlUnloadedCommandBehavior),
                    typeof (ControlUnloaded),
                    null
                    );

        /// <summary>
        ///  Registers a dependency property as backing store for the Command property.
        /// </summary>
        /// <returns>The <see cref="DependencyProperty" />.</returns>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached
                (
                    "Command",
                    typeof (ICommand),
                    typeof (ControlUnloaded),
                    new PropertyMetadata(OnSetCommandCallback)
                    );

        /// <summary>
        /// Sets the <see cref="ICommand"/> property of the passed object.
        /// </summary>
        /// <param name="control">The <see cref="Control"/> to set the command behavior of.</param>
        /// <param name="command">The command to bind to the event specified in the command behavior.</param>
        public static void SetCommand(Control control, ICommand command)
        {
            control.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// Gets the <see cref="ICommand"/> property from the passed object.
        /// </summary>
        /// <param name="control">The <see cref="Control"/> to get the command behavior of.</param>
        /// <returns>The command bound to the event specified in the command behavior.</returns>
        public static ICommand GetCommand(Control control)
        {
            return control.GetValue(CommandProperty) as ICommand;
        }

        /// <summary>
        /// Handles changes to the <see cref="ICommand"/> property.
        /// </summary>
        /// <param name="dependencyObject">The <see cref="UIElement"/> that owns the behavior.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance.</param>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // Objects that are not Controls are skipped, so the property does nothing on them.
            var control = dependencyObject as Control;
            if (control != null)
            {
                // The behavior is reused per control, so repeated sets only swap the command.
                ControlUnloadedCommandBehavior behavior = GetOrCreateBehavior(control);
                behavior.Command = e.NewValue as ICommand;
            }
        }

        /// <summary>
        /// Gets the existing or creates a new <see cref="ControlUnloadedCommandBehavior"/> for the specified <see cref="Control"/>.
        /// </summary>
        /// <param name="control">The <see cref="UIElement"/> to set the behavior.</param>
        /// <returns></returns>
        private static ControlUnloadedCommandBehavior GetOrCreateBehavior(Control control)
        {
            // The behavior lives in a private attached property, so its lifetime follows the
            // control's.
            var behavior =
                control.GetValue(ControlUnloadedProperty) as
                ControlUnloadedCommandBehavior;
            if (behavior == null)
            {
                behavior = new ControlUnloadedCommandBehavior(control);
                control.SetValue(ControlUnloadedProperty, behavior);
            }

            return behavior;
        }

    }
}
