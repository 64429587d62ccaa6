/*
 * Fades a UI element in or out over 500 ms and calls back when the fade ends. Each public method
 * builds a fresh Storyboard, stores it in its property, hooks the callback to Completed, and
 * passes it to PerformAnimation. PerformAnimation tells enter from leave by comparing the
 * storyboard with EnterViewVisibilityStoryboard, sets the starting opacity, adds one opacity
 * animation through SetupOpacityAnimation and begins it. The property must be assigned before
 * PerformAnimation runs, because that comparison decides the direction.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Core.Infrastructure.AnimationService
{
    public class AnimationService : IAnimationService
    {
        public AnimationService()
        {
            
        }

        private Storyboard EnterViewVisibilityStoryboard { get; set; }

        private Storyboard LeaveViewVisibilityStoryboard { get; set; }

        public void EnterUIElementAnimation(UIElement uiElement, Action onEnterComplete)
        {
            // Assigned before PerformAnimation runs, so its reference check sees this storyboard
            // as the entering one.
            EnterViewVisibilityStoryboard = new Storyboard();
            // Completed is raised when the storyboard finishes, so the callback runs after the
            // fade and not when this method returns.
            EnterViewVisibilityStoryboard.Completed += (sender, e) => onEnterComplete();

            PerformAnimation(uiElement, EnterViewVisibilityStoryboard, false);

            EnterViewVisibilityStoryboard.Completed -= (sender, e) => onEnterComplete();
        }

        public void LeaveUIElementAnimation(UIElement uiElement, Action onLeaveComplete)
        {
            LeaveViewVisibilityStoryboard = new Storyboard();
            LeaveViewVisibilityStoryboard.Completed += (sender, e) => onLeaveComplete();

            PerformAnimation(uiElement, LeaveViewVisibilityStoryboard, false);

            LeaveViewVisibilityStoryboard.Completed -= (sender, e) => onLeaveComplete();   
        }

        private void PerformAnimation(UIElement control, Storyboard storyboard, bool isReverse)
        {
            // This is reference equality: a leave storyboard is a separate new instance, so it
            // reads false here and fades out.
            bool isEnteringAnimation = storyboard == EnterViewVisibilityStoryboard;

            control.Opacity = isEnteringAnimation ? 0 : 1;

            var storyboardDuration = TimeSpan.FromMilliseconds(500);
            
            // With isReverse false the range is 0 to 1, and SetupOpacityAnimation then runs it
            // forward for enter and backward for leave.
            if ( isReverse )
                SetupOpacityAnimation( storyboard, isEnteringAnimation, control, 
                                      storyboardDuration, 1.0f, 0.5f );
            else
                SetupOpacityAnimation( storyboard, isEnteringAnimation, control, 
                                       storyboardDuration, 0.0f, 1.0f );

            if (isEnteringAnimation)
            {
                EnterViewVisibilityStoryboard = storyboard;
                EnterViewVisibilityStoryboard.Begin();
            }
            else
            {
                LeaveViewVisibilityStoryboard = storyboard;
                LeaveViewVisibilityStoryboard.Begin();
            }
        }

        private static void SetupOpacityAnimation(Storyboard storyboard, bool enterAnimation, UIElement control, TimeSpan transitionDuration, double from, double to)
        {
            Duration duration = new Duration(transitionDuration);
            // For enter the range runs as given, from 0 to 1. For leave the ends are swapped, so
            // the same 0 and 1 become a fade from 1 down to 0.
            var animationStartAt = enterAnimation ? from : to;
            var animationEndAt = enterAnimation ? to : from;

            var opacityAnimation = new DoubleAnimation
                                       {
                                           Duration = duration,
                                           From = animationStartAt,
                                           To = animationEndAt                                            
                                       };
            storyboard.Children.Add(opacityAnimation );
            
            // Configure the animation to target the control's Opacity property.
            Storyboard.SetTarget(opacityAnimation, control);
            Storyboard.SetTargetProperty(opacityAnimation, 
                new PropertyPath("(UIElement.Opacity)"));
        }

        
    }
}
