/*
 * Menu entry holding a screen type and its text. This returns the item itself, so a property path
 * can reach the whole object.
 */
using Core.Infrastructure.ScreenManager;

namespace Core.Infrastructure.Menu
{
    public class MenuItem
    {
        public ScreenType ScreenType { get; set; }

        public string Description { get; set; }

        public MenuItem This
        {
            get { return this; }
        }
    }
}
