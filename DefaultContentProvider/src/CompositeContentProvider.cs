using System;
using System.Collections.Generic;
using System.Linq;
using Api.ContentProvider;
using System.Windows;

namespace DefaultContentProvider
{
    /// <summary>
    /// Provides content that uses multiple ContentProviders
    /// </summary>
    public class CompositeContentProvider : IContentProvider
    {
        /// <summary>
        /// The collection of ContentProviders that will be used to resolve ContentProvider calls
        /// </summary>
        private IEnumerable<IContentProvider> contentProviderCollection;

        /// <summary>
        /// Initializes a new instance of the CompositeContentProvider class with the specified contentProviders
        /// </summary>
        /// <param name="contentProviderCollection">The ContentProviders to use to resolve calls on this ContentProvider</param>
        public CompositeContentProvider(IEnumerable<IContentProvider> contentProviderCollection)
        {
            // The sequence is kept as given and enumerated again on every call, so later changes
            // to it are seen and a lazy query is re-run each time.
            this.contentProviderCollection = contentProviderCollection;
        }


        /// <summary>
        /// Defines if the specified item type is supported by this total ContentProvider
        /// </summary>
        /// <param name="itemType">The type to test if it is supported</param>
        /// <returns>true if the itemtype is supported, false if not</returns>
        public bool IsItemTypeSupported(string itemType)
        {
            if (itemType == null) { throw new ArgumentNullException("itemType"); }

            // Any stops at the first provider that reports support; an empty collection yields
            // false.
            if (contentProviderCollection.Where(content => content.IsItemTypeSupported(itemType)).Any() == true)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Gets a mapping defined in the Mappings collection of the child ContentProviders
        /// </summary>
        /// <param name="itemType">The type of the item to retrieve a mapping for</param>
        /// <returns>A function that takes a value of the itemtype and converts it into a UIElement</returns>
        public Func<string, UIElement> GetItemsMapping(string itemType)
        {
            if (itemType == null) { throw new ArgumentNullException("itemType"); }

            // Providers are asked in enumeration order and the first supporting one wins, so order
            // sets precedence when several handle the same type.
            foreach (var content in contentProviderCollection.Where(content => content.IsItemTypeSupported(itemType)))
            {
                return content.GetItemsMapping(itemType);
            }

            // Reached when no provider supports the type, including when the collection is empty,
            // matching the single provider's KeyNotFoundException for an unknown type.
            throw new KeyNotFoundException();
        }
    }
}
