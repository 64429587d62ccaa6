/*
 * Code-behind for the welcome view; InitializeComponent loads its XAML markup.
 */
namespace Core.ScreenStore.View
{
    using System.Windows.Controls;

    public partial class WelcomeView : UserControl
    {
        public WelcomeView()
        {
            this.InitializeComponent();
        }
    }
}
