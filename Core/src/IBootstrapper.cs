/*
 * Declares a startup contract for a WPF application built on a Unity container and Composite
 * modularity, exposing the shell view and container alongside its setup steps.
 */
using Microsoft.Practices.Unity;
using Microsoft.Practices.Composite.Modularity;
using System.Windows;

namespace Core
{
    public interface IBootstrapper
    {
        ShellView ShellView { get; set; }
        IUnityContainer UnityContainer { get; }

        void RegisterScreenManeger();

        void RegisterServices();

        IModuleCatalog CreateModuleCatalog();
       

        void Initialize();

       

        DependencyObject CreateAndSetRootVisual();

        void KickOff();
    }
}
