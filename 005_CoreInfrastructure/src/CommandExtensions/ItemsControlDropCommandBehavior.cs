/*
 * Raises the bound command when something is dropped on an ItemsControl, with the drop's
 * DragEventArgs as the command parameter.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    public class ItemsControlDropCommandBehavior : CommandBehaviorBase<ItemsControl>
    {
        public ItemsControlDropCommandBehavior(ItemsControl targetObject)
            : base(targetObject)
        {
            targetObject.Drop += ItemsControlDrop;
        }

        void ItemsControlDrop(object sender, DragEventArgs e)
        {
            // Expects item 0 to be a Grid with at least one child; that child is made fully opaque
            // before the command runs.
            UIElement element = ((sender as ItemsControl).Items[0] as Grid).Children[0];
            element.Opacity = 1;
            CommandParameter = e;
            ExecuteCommand();
        }
    }
}
