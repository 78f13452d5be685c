/*
 * Wraps an execute delegate and an optional predicate as a WPF ICommand, and with no predicate the
 * command can always execute.
 */
using System;
using System.Windows.Input;
using System;
namespace GoPxLNETCommon.ViewModel
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        /// <summary>
        /// Forwarding to CommandManager.RequerySuggested makes WPF re-query CanExecute on its own
        /// input events, so no method is needed to raise this event.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);
        public void Execute(object parameter) => _execute(parameter);
    }
}
