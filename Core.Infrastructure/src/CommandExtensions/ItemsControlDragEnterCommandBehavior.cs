using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    public class ItemsControlDragEnterCommandBehavior : CommandBehaviorBase<ItemsControl>
    {
        public ItemsControlDragEnterCommandBehavior(ItemsControl targetObject) : base(targetObject)
        {
            targetObject.DragEnter += TargetObjectDragEnter;
        }

        private void TargetObjectDragEnter(object sender, DragEventArgs e)
        {
            var itemControl = sender as ItemsControl;

            if (itemControl != null)
            {
                // Only the first item is read; with no items, or a Grid with no children, the
                // parameter is left as it was.
                var grid = itemControl.Items.Count > 0 ? itemControl.Items[0] as Grid : null;
                if (grid != null && grid.Children.Count > 0)
                    CommandParameter = grid.Children[0];
            }

            ExecuteCommand();
        }
    }
}
