/*
 * Hosts content and holds enter and leave storyboards as dependency properties that a template can
 * also supply as parts of the same names. When the template is applied, any parts found overwrite
 * the property values. A one-time Loaded handler is then attached, so that on the next load,
 * content implementing INavigable has OnNavigate called.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Core.Infrastructure.Controls {
    [TemplatePart(Name = "EnterAnimation", Type = typeof(Storyboard))]
    [TemplatePart(Name = "LeaveAnimation", Type = typeof(Storyboard))]
    public class ContentControlWithVisualStates : ContentControl {
        public static readonly DependencyProperty EnterAnimationProperty
            = DependencyProperty.Register("EnterAnimation", typeof(Storyboard), typeof(ContentControlWithVisualStates), null);

        public Storyboard EnterAnimation {
            get { return (Storyboard)GetValue(EnterAnimationProperty); }
            set { SetValue(EnterAnimationProperty, value); }
        }

        public static readonly DependencyProperty LeaveAnimationProperty
            = DependencyProperty.Register("LeaveAnimation", typeof(Storyboard), typeof(ContentControlWithVisualStates), null);

        public Storyboard LeaveAnimation {
            get { return (Storyboard)GetValue(LeaveAnimationProperty); }
            set { SetValue(LeaveAnimationProperty, value); }
        }

        public override void OnApplyTemplate() {
            var enter = (Storyboard)GetTemplateChild("EnterAnimation");
            var leave = (Storyboard)GetTemplateChild("LeaveAnimation");
            // A missing part keeps whatever storyboard was set on the property directly rather
            // than clearing it.
            if (enter != null)
                EnterAnimation = enter;
            if (leave != null)
                LeaveAnimation = leave;

            SubscribeToEvents();

            base.OnApplyTemplate();
        }

        private void SubscribeToEvents() {
            // Declared as null first so the lambda can refer to itself and detach after its first
            // run.
            RoutedEventHandler handler = null;
            handler = (s, e) => {
		var navigable = Content as Core.Infrastructure.ScreenManager.INavigable;
		if (navigable != null) { navigable.OnNavigate(); }
                Loaded -= handler;
            };

            this.Loaded += handler;
        }

        protected override void OnContentChanged(object oldContent, object newContent) {
            base.OnContentChanged(oldContent, newContent);
        }
    }
}
