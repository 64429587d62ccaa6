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
                // Only the first item is read; an empty Items collection makes this throw.
                var grid = itemControl.Items[0] as Grid;
                if (grid != null)
                    CommandParameter = grid.Children[0];
            }

            ExecuteCommand();
        }
    }
}
