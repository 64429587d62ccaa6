using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Api.ContentProvider;
using System.Windows;

namespace DefaultContentProvider
{
    /// <summary>
    /// The default content provider for use in the framework
    /// </summary>
    public class DefaultContentProvider : IContentProvider
    {
        /// <summary>
        /// Type-to-UIElement mappings
        /// </summary>
        private Dictionary<string, Func<string, UIElement>> Mappings { get; set; }
        /// <summary>
        /// Initializes a new instance of the DefaultContentProvider class with standard mappings
        /// </summary>
        public DefaultContentProvider()
        {
            // Keys are compared with the default string comparer, so lookups are case-sensitive:
            // "Text" is not found where "text" is.
            Mappings = new Dictionary<string, Func<string, UIElement>>();

            Mappings.Add("text", (value) => { return new TextBlock() { Text = value }; });
            Mappings.Add("link", (value) => { return new HyperlinkButton() { Content = value }; });
            // The value must be an absolute URI; a relative path or null makes the Uri constructor
            // throw when the mapping runs, not when it is looked up.
            Mappings.Add("image", (value) => { return new Image() { Source = new BitmapImage(new Uri(value, UriKind.Absolute)) }; });
        }

        /// <summary>
        /// Gets a mapping defined in the Mappings collection
        /// </summary>
        /// <param name="itemType">The type of the item to retrieve a mapping for</param>
        /// <returns>A function that takes a value of the itemtype and converts it into a UIElement</returns>
        public Func<string, UIElement> GetItemsMapping(string itemType)
        {
            if (itemType == null) { throw new ArgumentNullException("itemType"); }

            // An unregistered type throws KeyNotFoundException, so callers should check
            // IsItemTypeSupported first.
            return Mappings[itemType];
        }

        /// <summary>
        /// Defines if the specified item type is supported by this total ContentProvider
        /// </summary>
        /// <param name="itemType">The type to test if it is supported</param>
        /// <returns>true if the itemtype is supported, false if not</returns>
        public bool IsItemTypeSupported(string itemType)
        {
            // A null itemType is not checked here, so ContainsKey throws ArgumentNullException for
            // it.
            if (Mappings.ContainsKey(itemType))
            { return true; }
            else { return false; }
        }
    }
}
