/*
 * Contract for downloading a zipped theme package and extracting a named style file from it,
 * either in one asynchronous call or step by step.
 */
using System;
using System.IO;
using System.Net;
using System.Windows;

namespace ThemeLoader
{
  public interface IThemeLoader
  {
    void DownloadAsyncZippedStream(string themeZipFilePath, Action<OpenReadCompletedEventArgs> loadFinishedHandler);

    void DownloadTheme(string themeZipFilePath, string themeContentFileName, Action<ThemeDownloadedEventArgs> loadFinishedHandler);

    ResourceDictionary GetThemeFromZipStream(Stream zipStream, string themeContentFileName);
  }
}
