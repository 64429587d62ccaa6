using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace Core.Infrastructure.CommandExtensions
{
    public class ItemsControlDragLeaveCommandBehavior : CommandBehaviorBase<ItemsControl>
    {
        public ItemsControlDragLeaveCommandBehavior(ItemsControl targetObject) : base(targetObject)
        {
            targetObject.DragLeave += TargetObjectDragLeave;
        }

        private void TargetObjectDragLeave(object sender, DragEventArgs e)
        {
            var itemControl = sender as ItemsControl;
            
            if (itemControl != null)
            {
                // Only the first item is read; no items, a non-Grid item or a Grid with no children
                // keeps the old parameter.
                var grid = itemControl.Items.Count > 0 ? itemControl.Items[0] as Grid : null;
                if (grid != null && grid.Children.Count > 0)
                    CommandParameter = grid.Children[0];
            }

            ExecuteCommand();
        }
    }
}
