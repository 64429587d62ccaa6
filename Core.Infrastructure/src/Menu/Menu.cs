/*
 * Navigation menu whose entries pair a caption with the ScreenType to show; it starts with three
 * fixed entries and can be extended.
 */
using System.Collections.Generic;
using Core.Infrastructure.ScreenManager;

namespace Core.Infrastructure.Menu
{
      public class Menu : IMenu
      {

          public List<MenuItem> MenuItems { get; private set; }

          public Menu()
          {
              // Entries keep this order, and added items follow them.
              MenuItems = new List<MenuItem>
                              {
                                  new MenuItem()
                                      {Description = "Welcome Screen", ScreenType = ScreenType.WelcomeScreen},
                                  new MenuItem()
                                      {Description = "Authors", ScreenType = ScreenType.Authors},
                                  new MenuItem() {Description = "Exit Screen", ScreenType = ScreenType.ExitScreen}
                              };
          }

          public void AddMenuItem(MenuItem menuItem)
          {
              // Duplicates are not checked; an added item is appended after the three seeded
              // entries.
              if (MenuItems == null)
                  MenuItems = new List<MenuItem>();

              MenuItems.Add(menuItem);
          }
      }
}
