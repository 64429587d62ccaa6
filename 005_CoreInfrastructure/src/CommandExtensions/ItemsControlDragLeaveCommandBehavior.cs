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
                // Only the first item is read; an empty Items collection makes this throw, and a
                // non-Grid item keeps the old parameter.
                var grid = itemControl.Items[0] as Grid;
                if (grid != null)
                    CommandParameter = grid.Children[0];
            }

            ExecuteCommand();
        }
    }
}
