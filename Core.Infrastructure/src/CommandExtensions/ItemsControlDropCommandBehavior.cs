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
            // When item 0 is a Grid with at least one child, that child is made fully opaque
            // before the command runs.
            var items = (sender as ItemsControl).Items;
            var grid = items.Count > 0 ? items[0] as Grid : null;
            if (grid != null && grid.Children.Count > 0)
                grid.Children[0].Opacity = 1;
            CommandParameter = e;
            ExecuteCommand();
        }
    }
}
