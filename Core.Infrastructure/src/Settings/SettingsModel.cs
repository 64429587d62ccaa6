/*
 * Holds the full-screen setting as a plain field-backed property on the notifying model base.
 */
using Core.Infrastructure.ModelBase;

namespace Core.Infrastructure.Settings
{
      public class SettingsModel : ModelBase.ModelBase
      {
        private bool _fullScreen;
        public bool FullScreen
        {
            get { return _fullScreen; }
            set { _fullScreen = value; }
        }

      }
}
