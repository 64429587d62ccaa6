using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Core.Infrastructure.CommandExtensions
{
    /// <summary>
    ///   Defines the <see cref="CommandProperty"/> attached property. 
    /// </summary>
    public class ItemsControlDragEnter
    {
        /// <summary>
        ///   Registers a dependency property as backing store for the command behavior.
        /// </summary>
        /// <returns>The <see cref="DependencyProperty"/></returns>
        private static readonly DependencyProperty ItemsControlDragEnterCommandBehaviorProperty =
            DependencyProperty.RegisterAttached
                (
                    "ItemsControlDragEnterCommandBehavior",
                    typeof (ItemsControlDragEnterCommandBehavior),
                    typeof (ItemsControlDragEnter),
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
                    typeof (ItemsControlDragEnter),
                    new PropertyMetadata(OnSetCommandCallback)
                    );

        /// <summary>
        /// Sets the <see cref="ICommand"/> property of the passed object.
        /// </summary>
        /// <param name="itemsControl">The <see cref="ItemsControl"/> to set the command behavior of.</param>
        /// <param name="command">The command to bind to the event specified in the command behavior.</param>
        public static void SetCommand(ItemsControl itemsControl, ICommand command)
        {
            itemsControl.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// Gets the <see cref="ICommand"/> property from the passed object.
        /// </summary>
        /// <param name="itemsControl">The <see cref="ItemsControl"/> to get the command behavior of.</param>
        /// <returns>The command bound to the event specified in the command behavior.</returns>
        public static ICommand GetCommand(ItemsControl itemsControl)
        {
            return itemsControl.GetValue(CommandProperty) as ICommand;
        }

        /// <summary>
        /// Handles changes to the <see cref="ICommand"/> property.
        /// </summary>
        /// <param name="dependencyObject">The <see cref="UIElement"/> that owns the behavior.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance.</param>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // Objects that are not ItemsControls are skipped, so the attached property has no
            // effect on them.
            var itemsControl = dependencyObject as ItemsControl;
            if (itemsControl != null)
            {
                // The behavior is made once per control and reused, so changing the command never
                // adds a second DragEnter handler.
                ItemsControlDragEnterCommandBehavior behavior = GetOrCreateBehavior(itemsControl);
                // A non-command value or null clears the command on the existing behavior.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        /// <summary>
        /// Gets the existing or creates a new <see cref="ItemsControlDragEnterCommandBehavior"/> for the specified <see cref="ItemsControl"/>.
        /// </summary>
        /// <param name="itemsControl">The <see cref="UIElement"/> to set the behavior.</param>
        /// <returns></returns>
        private static ItemsControlDragEnterCommandBehavior GetOrCreateBehavior(ItemsControl itemsControl)
        {
            // The behavior lives in a private attached property, so its lifetime follows the
            // control's.
            var behavior =
                itemsControl.GetValue(ItemsControlDragEnterCommandBehaviorProperty) as
                ItemsControlDragEnterCommandBehavior;
            if (behavior == null)
            {
                behavior = new ItemsControlDragEnterCommandBehavior(itemsControl);
                itemsControl.SetValue(ItemsControlDragEnterCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    
    }
}
