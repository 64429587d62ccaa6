/*
 * Attached Command property for ItemsControl that routes drops to a command through
 * ItemsControlDropCommandBehavior. Setting the property triggers OnSetCommandCallback, which
 * fetches or creates the single behaviour kept in a private attached property on the same control,
 * then hands it the new command. Because the behaviour lives on the control, it is created once
 * and its Drop subscription is not repeated when the command changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Core.Infrastructure.CommandExtensions
{
    public class ItemsControlDrop
    {
        /// <summary>
        /// Per-control storage for the behaviour; it is not exposed, and only GetOrCreateBehavior
        /// reads or writes it.
        /// </summary>
        private static readonly DependencyProperty ItemsControlDropCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("ItemsControlDropCommandBehavior",
                                                typeof(
                                                    ItemsControlDropCommandBehavior),
                                                typeof(ItemsControlDrop), null);

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof (ICommand), typeof (ItemsControlDrop),
                                                new PropertyMetadata(OnSetCommandCallback));

        public static void SetCommand(ItemsControl itemsControl, ICommand command)
        {
            itemsControl.SetValue(CommandProperty, command);
        }

        public static ICommand GetCommand(ItemsControl itemsControl)
        {
            return itemsControl.GetValue(CommandProperty) as ICommand;
        }

        /// <summary>
        /// Objects that are not ItemsControls are ignored; a null or non-ICommand new value leaves
        /// the behaviour attached with its Command set to null.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject,
                                                 DependencyPropertyChangedEventArgs e)
        {
            ItemsControl itemsControl = dependencyObject as ItemsControl;
            if (itemsControl != null)
            {
                ItemsControlDropCommandBehavior behavior = GetOrCreateBehavior(itemsControl);
                behavior.Command = e.NewValue as ICommand;
            }
        }

        private static ItemsControlDropCommandBehavior GetOrCreateBehavior(ItemsControl itemsControl)
        {
            ItemsControlDropCommandBehavior behavior =
                itemsControl.GetValue(ItemsControlDropCommandBehaviorProperty) as
                ItemsControlDropCommandBehavior;
            if (behavior == null)
            {
                behavior = new ItemsControlDropCommandBehavior(itemsControl);
                itemsControl.SetValue(ItemsControlDropCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    }
}
