/*
 * Code-behind for the exit view; InitializeComponent loads its XAML markup.
 */
namespace Core.ScreenStore.View
{
    using System.Windows.Controls;

    public partial class ExitView : UserControl
    {
        public ExitView()
        {
            this.InitializeComponent();
        }
    }
}
