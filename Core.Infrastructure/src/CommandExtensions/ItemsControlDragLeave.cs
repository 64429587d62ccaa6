using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Core.Infrastructure.CommandExtensions
{
   
    /// <summary>
    ///   Defines the <see cref="CommandProperty"/> attached property. 
    /// </summary>
    public class ItemsControlDragLeave
    {
        /// <summary>
        ///   Registers a dependency property as backing store for the command behavior.
        /// </summary>
        /// <returns>The <see cref="DependencyProperty"/></returns>
        private static readonly DependencyProperty ItemsControlDragLeaveCommandBehaviorProperty = 
            DependencyProperty.RegisterAttached
            ( "ItemsControlDragLeaveCommandBehavior", 
              typeof(ItemsControlDragLeaveCommandBehavior), 
              typeof(ItemsControlDragLeave), 
              null );
       
        /// <summary>
        ///  Registers a dependency property as backing store for the Command property.
        /// </summary>
        /// <returns>The <see cref="DependencyProperty" />.</returns>
        public static readonly DependencyProperty CommandProperty = 
            DependencyProperty.RegisterAttached
            ( "Command", 
              typeof(ICommand), 
              typeof(ItemsControlDragLeave), 
              new PropertyMetadata( OnSetCommandCallback ) );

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
            // The callback runs for any object the property is set on; objects that are not
            // ItemsControls are skipped without error.
            var itemsControl = dependencyObject as ItemsControl;
            if ( itemsControl != null )
            {
                // The behavior is created once per control and reused, so setting Command again
                // swaps the command instead of hooking DragLeave a second time.
                ItemsControlDragLeaveCommandBehavior behavior = GetOrCreateBehavior( itemsControl );
                // A value that is not an ICommand, or null, leaves the behavior with a null
                // command.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        /// <summary>
        /// Gets the existing or creates a new <see cref="ItemsControlDragLeaveCommandBehavior"/> for the specified <see cref="ItemsControl"/>.
        /// </summary>
        /// <param name="itemsControl">The <see cref="ItemsControl"/> to set the behavior.</param>
        /// <returns></returns>
        private static ItemsControlDragLeaveCommandBehavior GetOrCreateBehavior(ItemsControl itemsControl)
        {
            // The behavior is kept in a private attached property on the control, which keeps it
            // alive as long as the control.
            var behavior =
                itemsControl.GetValue( ItemsControlDragLeaveCommandBehaviorProperty ) as ItemsControlDragLeaveCommandBehavior;
            if ( behavior == null )
            {
                behavior = new ItemsControlDragLeaveCommandBehavior( itemsControl );
                itemsControl.SetValue( ItemsControlDragLeaveCommandBehaviorProperty, behavior );
            }

            return behavior;
        }
    }
}
