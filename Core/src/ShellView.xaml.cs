/*
 * Templated shell control; each time its template is applied, it looks up the ContentControl part
 * named MainRegion, which stays null until then.
 */
using System.Windows;
using System.Windows.Controls;

namespace Core
{
	[TemplatePart(Name = "MainRegion", Type = typeof(ContentControl))]
  public class ShellView : Control 
	{
    public ContentControl MainRegion { get; private set; }

		public ShellView()
		{
		}

    public override void OnApplyTemplate()
		{
			MainRegion = GetTemplateChild("MainRegion") as ContentControl;
			base.OnApplyTemplate();
		}
	}
}
