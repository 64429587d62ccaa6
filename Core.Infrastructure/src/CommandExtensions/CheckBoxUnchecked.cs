using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Core.Infrastructure.CommandExtensions
{
    /// <summary>
    /// Supports commands of <see cref="CheckBox"/> when unchecked.
    /// </summary>
    /// <remarks>
    /// "Command" attached property provides a way to map commands
    /// as if CheckBox was a Button.
    /// </remarks>	
    public class CheckBoxUnchecked
    {
        #region Private Fields

        /// <summary>
        /// Holds one behavior per CheckBox so repeated command assignments reuse it instead of
        /// attaching new ones.
        /// </summary>
        private static readonly DependencyProperty CheckBoxUncheckedProperty =
           DependencyProperty.RegisterAttached("CheckBoxUnchecked", typeof(CheckBoxUncheckedCommandBehavior),
                                               typeof(CheckBoxUnchecked), null);

        /// <summary>
        /// Changing this value runs OnSetCommandCallback, which is what wires the command to the
        /// CheckBox.
        /// </summary>
        private static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(CheckBoxUnchecked),
                                       new PropertyMetadata(OnSetCommandCallback));
        #endregion 

        #region Public Methods

        /// <summary>
        /// Sets the command.
        /// </summary> 
        /// <param name="checkBox"><see cref="CheckBox"/> being modified.</param>
        /// <param name="command">Command to set.</param>
        public static void SetCommand(CheckBox checkBox, ICommand command)
        {
            // Setting the property triggers the change callback; assigning the same command again
            // raises no change.
            checkBox.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// Gets the command.
        /// </summary> 
        /// <param name="checkBox"><see cref="CheckBox"/> being modified.</param>
        public static ICommand GetCommand(CheckBox checkBox)
        {
            return checkBox.GetValue(CommandProperty) as ICommand;
        }

        #endregion

        #region Private Methods

        private static void OnSetCommandCallback(DependencyObject dependencyObject,
                                                DependencyPropertyChangedEventArgs e)
        {
            // The attached property can be set on any element; non-CheckBox targets are ignored
            // without error.
            CheckBox checkBox = dependencyObject as CheckBox;
            if (checkBox != null)
                GetOrCreateBehavior(checkBox).Command = e.NewValue as ICommand;
        }
        /// <summary>
        /// Lazily creates the behavior on first command assignment and stores it on the CheckBox
        /// for later lookups.
        /// </summary>
        private static CheckBoxUncheckedCommandBehavior GetOrCreateBehavior(CheckBox checkBox)
        {
            var behavior =
               checkBox.GetValue(CheckBoxUncheckedProperty) as CheckBoxUncheckedCommandBehavior;
            if (behavior == null)
            {
               behavior = new CheckBoxUncheckedCommandBehavior(checkBox);
               checkBox.SetValue(CheckBoxUncheckedProperty, behavior);
            }

            return behavior;
        }

        #endregion
    }
}
