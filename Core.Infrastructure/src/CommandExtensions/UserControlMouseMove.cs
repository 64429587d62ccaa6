using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Core.Infrastructure.CommandExtensions
{
    /// <summary>
    /// Runs the bound command on every mouse move over the control, with no parameter set.
    /// </summary>
    public class UserControlMouseMoveCommandBehavior : Microsoft.Practices.Composite.Presentation.Commands.CommandBehaviorBase<UserControl>
    {
        public UserControlMouseMoveCommandBehavior(UserControl targetObject) : base(targetObject)
        {
            targetObject.MouseMove += TargetObjectMouseMove;
        }

        private void TargetObjectMouseMove(object sender, MouseEventArgs e)
        {
            ExecuteCommand();
        }
    }


    /// <summary>
    ///   Defines the <see cref="CommandProperty"/> attached property. 
    /// </summary>
    public class UserControlMouseMove
    {
        /// <summary>
        ///   Registers a dependency property as backing store for the command behavior.
        /// </summary>
        /// <returns>The <see cref="DependencyProperty"/></returns>
        private static readonly DependencyProperty UserControlMouseMoveCommandBehaviorProperty = 
            DependencyProperty.RegisterAttached
            ( "UserControlMouseMoveCommandBehavior", 
              typeof(UserControlMouseMoveCommandBehavior), 
              typeof(UserControlMouseMove), 
              null );
       
        /// <summary>
        ///  Registers a dependency property as backing store for the Command property.
        /// </summary>
        /// <returns>The <see cref="DependencyProperty" />.</returns>
        public static readonly DependencyProperty CommandProperty = 
            DependencyProperty.RegisterAttached
            ( "Command", 
              typeof(ICommand), 
              typeof(UserControlMouseMove), 
              new PropertyMetadata( OnSetCommandCallback ) );

        /// <summary>
        /// Sets the <see cref="ICommand"/> property of the passed object.
        /// </summary>
        /// <param name="userControl">The <see cref="UserControl"/> to set the command behavior of.</param>
        /// <param name="command">The command to bind to the event specified in the command behavior.</param>
        public static void SetCommand(UserControl userControl, ICommand command)
        {
            userControl.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// Gets the <see cref="ICommand"/> property from the passed object.
        /// </summary>
        /// <param name="userControl">The <see cref="UserControl"/> to get the command behavior of.</param>
        /// <returns>The command bound to the event specified in the command behavior.</returns>
        public static ICommand GetCommand(UserControl userControl)
        {
            return userControl.GetValue(CommandProperty) as ICommand;
        }

        /// <summary>
        /// Handles changes to the <see cref="ICommand"/> property.
        /// </summary>
        /// <param name="dependencyObject">The <see cref="UIElement"/> that owns the behavior.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance.</param>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // Objects that are not UserControls are skipped, so the property does nothing on them.
            var userControl = dependencyObject as UserControl;
            if ( userControl != null )
            {
                // The behavior is reused per control, so setting the command again does not
                // subscribe MouseMove twice.
                UserControlMouseMoveCommandBehavior behavior = GetOrCreateBehavior( userControl );
                // A null or non-command value clears the command on the existing behavior.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        /// <summary>
        /// Gets the existing or creates a new <see cref="UserControlMouseMoveCommandBehavior"/> for the specified <see cref="UserControl"/>.
        /// </summary>
        /// <param name="userControl">The <see cref="UserControl"/> to set the behavior.</param>
        /// <returns></returns>
        private static UserControlMouseMoveCommandBehavior GetOrCreateBehavior(UserControl userControl)
        {
            // The behavior is held in a private attached property, tying its lifetime to the
            // control.
            var behavior =
                userControl.GetValue( UserControlMouseMoveCommandBehaviorProperty ) as UserControlMouseMoveCommandBehavior;
            if ( behavior == null )
            {
                behavior = new UserControlMouseMoveCommandBehavior( userControl );
                userControl.SetValue( UserControlMouseMoveCommandBehaviorProperty, behavior );
            }

            return behavior;
        }
    }
}
