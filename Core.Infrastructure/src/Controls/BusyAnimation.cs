/*
 * Starts the storyboard supplied by the control template as the part named Animation once the
 * template is applied.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;

namespace Core.Infrastructure.Controls {
    [TemplatePart(Name = "Animation", Type = typeof(Storyboard))]
    public class BusyAnimation : System.Windows.Controls.Control {
        Storyboard animation;
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            animation = (Storyboard)GetTemplateChild("Animation");
            UpdateAnimation();
        }
        public void UpdateAnimation() {
            // Without an Animation part, calling this does nothing.
            if (animation != null)
                animation.Begin();
        }
    }
}
