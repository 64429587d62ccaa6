/*
 * Declares a menu holding a list of items, appended through AddMenuItem.
 */
using System.Collections.Generic;

namespace Core.Infrastructure.Menu
{
    public interface IMenu
    {
        List<MenuItem> MenuItems { get; }
        void AddMenuItem(MenuItem menuItem);
    }
}
