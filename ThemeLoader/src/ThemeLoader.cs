/*
 * Fetches a zip package from the hosting server and turns one file inside it into a style set.
 * DownloadTheme starts the download through DownloadAsyncZippedStream, then passes the finished
 * stream to GetThemeFromZipStream and wraps either the theme or the error in
 * ThemeDownloadedEventArgs for the caller's callback, so failures arrive as data rather than as
 * thrown exceptions.
 */
using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Resources;

namespace ThemeLoader
{
  public class ThemeLoader : IThemeLoader
  {
    public void DownloadAsyncZippedStream(string themeZipFilePath, Action<OpenReadCompletedEventArgs> loadFinishedHandler)
    {
      WebClient webclient = new WebClient();
      // Declared null first so the lambda can refer to itself and detach on its first run, leaving
      // the WebClient with no hold on the callback.
      OpenReadCompletedEventHandler handler = null;
      handler = (s, e) =>
      {
        webclient.OpenReadCompleted -= handler;
        loadFinishedHandler(e);
      };
      webclient.OpenReadCompleted += handler;
      // The path is resolved against the application's own address, so a relative name points to a
      // location next to the application package.
      webclient.OpenReadAsync(new Uri(Application.Current.Host.Source, themeZipFilePath));
    }

    public void DownloadTheme(string themeZipFilePath, string themeContentFileName, Action<ThemeDownloadedEventArgs> loadFinishedHandler)
    {
      this.DownloadAsyncZippedStream(
        themeZipFilePath,
        downloadArgs =>
        {
          ThemeDownloadedEventArgs args;
          // A failed or cancelled download skips parsing and passes its error and flag on with no
          // theme.
          if (downloadArgs.Error != null || downloadArgs.Cancelled)
          {
            args = new ThemeDownloadedEventArgs(downloadArgs.Error, downloadArgs.Cancelled, downloadArgs.UserState, null);
          }
          else
          {
            try
            {
              ResourceDictionary themeFromZipStream = this.GetThemeFromZipStream(downloadArgs.Result, themeContentFileName);
              args = new ThemeDownloadedEventArgs(null, false, downloadArgs.UserState, themeFromZipStream);
            }
            catch (Exception ex)
            {
              // Parsing errors become the event's error, so reading Result rethrows them to the
              // caller.
              args = new ThemeDownloadedEventArgs(ex, false, downloadArgs.UserState, null);
            }
            finally
            {
              downloadArgs.Result.Dispose();
            }
          }
          loadFinishedHandler(args);
        });
    }

    public ResourceDictionary GetThemeFromZipStream(Stream zipStream, string themeContentFileName)
    {
      if (zipStream == null)
        throw new ArgumentNullException("zipStream");
      if (themeContentFileName == null)
        throw new ArgumentNullException("themeContentFileName");
      try
      {
        StreamResourceInfo info = new StreamResourceInfo(zipStream, "application/zip");
        // Looks up the named entry inside the zip by its relative path in the package.
        StreamResourceInfo resourceStream = Application.GetResourceStream(info, new Uri(themeContentFileName, UriKind.Relative));
        string end;
        using (StreamReader reader = new StreamReader(resourceStream.Stream))
          end = reader.ReadToEnd();
        // Content that is not a ResourceDictionary yields null instead of an error.
        return XamlReader.Load(end) as ResourceDictionary;
      }
      catch (Exception ex)
      {
        throw new ThemeLoadException("Error occured during loading ResourceDictionary from streamn, check inner exception for details", ex);
      }
    }
  }
}
