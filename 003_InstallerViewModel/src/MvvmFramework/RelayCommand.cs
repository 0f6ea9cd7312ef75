/*
 * Wraps a parameterless action as a WPF command; Execute ignores its parameter and runs the
 * action.
 */
using System;
using System.Windows.Input;

namespace MvvmFramework.Command
{
    /// <summary>
    /// A command that runs the given action; it can always execute.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Variables
        private readonly Action _execute;
        #endregion

        #region Initialize
        public RelayCommand(Action execute)
        {
            _execute = execute;
        }
        #endregion

        #region ICommand
        public event EventHandler CanExecuteChanged
        {
            // Handlers go to CommandManager.RequerySuggested, so WPF raises them on its own
            // requery rather than this class raising them.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null action from the constructor only fails here, with a NullReferenceException.
            _execute();
        }
        #endregion
    }
}
