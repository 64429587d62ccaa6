/*
 * Carries a theme download's outcome to the completion callback, pairing the loaded style set with
 * any error or cancellation held by the async base class.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace ThemeLoader
{
  public class ThemeDownloadedEventArgs : AsyncCompletedEventArgs
  {
    private ResourceDictionary theme;

    public ResourceDictionary Result
    {
      get
      {
        // Rethrows a stored error, or throws on cancellation, before the theme can be read.
        base.RaiseExceptionIfNecessary();
        return this.theme;
      }
    }

    public ThemeDownloadedEventArgs(Exception error, bool cancelled, object userState, ResourceDictionary theme)
      : base(error, cancelled, userState)
    {
      this.theme = theme;
    }
  }
}
