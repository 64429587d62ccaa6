/*
 * Signals that a style file could not be read from a package; the inner exception holds the cause.
 */
using System;

namespace ThemeLoader
{
  public class ThemeLoadException : Exception
  {
    public ThemeLoadException()
    {
    }

    public ThemeLoadException(string message)
      : base(message)
    {
    }

    public ThemeLoadException(string message, Exception inner)
      : base(message, inner)
    {
    }
  }
}
