using System.Windows.Controls;

namespace Core
{
	public partial class DesignControl : UserControl
	{
		/// <summary>
		/// Hosts an ArticlesView for laying out the screen without live feeds.
		/// </summary>
		public DesignControl()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
