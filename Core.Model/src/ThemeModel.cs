/*
 * A plain data holder for a theme: paths, a name, a loaded flag and a WPF ResourceDictionary of
 * styles.
 */
using System.Runtime.CompilerServices;
using Api.Model;

namespace Core.Model
{
    using System.Windows;

    public class ThemeModel
    {
        public string ZippedThemeFilePath { get; set; }
        
        public string ResourcePath { get; set; }
        public string Name { get; set; }
        public bool IsLoaded { get; set; }

        public ResourceDictionary Styles { get; set; }
    }
}
