/*
 * Declares enter and leave animations for a UIElement, each taking the element and an Action
 * callback.
 */
using System;
using System.Windows;

namespace Core.Infrastructure.AnimationService
{
    public interface IAnimationService
    {
        void EnterUIElementAnimation(UIElement uiElement, Action onEnterComplete);
        void LeaveUIElementAnimation(UIElement uiElement, Action onLeaveComplete);
    }
}
