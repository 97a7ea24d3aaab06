using System;
using System.Windows.Input;

namespace UaidReader.Desktop.ViewModels
{
    /// <summary>
    /// A command that can always run; it runs the action with the command parameter
    /// </summary>
    public class Command : ICommand
    {
        private Action<object> execute;

        public Command(Action<object> execute)
        {
            this.execute = execute;
        }

        /// <summary>
        /// Never raised: CanExecute does not change
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            this.execute(parameter);
        }
    }
}
