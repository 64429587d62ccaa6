using System;
using System.Windows;

namespace Api.ContentProvider
{
    /// <summary>
    /// Turns the items of an article into UI elements, chosen by the item's type (e.g. "text").
    /// </summary>
    public interface IContentProvider
    {
        bool IsItemTypeSupported(string itemType);

        Func<string, UIElement> GetItemsMapping(string itemType);
    }
}
