/*
 * Runs a modal dialog that checks a new manager password and produces its hash without storing it.
 * The constructor notes whether a hash and salt are already stored, shows the view, and records
 * WasSet once the view closes. OnClose checks the current password when one is stored, then checks
 * that the new password is non-empty and matches its confirmation. Only then does it fill NewSalt
 * and NewHash, and the caller must copy these into the configuration itself.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using GoPxLManager.View;
using GoPxLManager.Model;
using GoPxLNETCommon.ViewModel;
using NLog;

namespace GoPxLManager.ViewModel
{
    class SetPasswordViewModel : INotifyPropertyChanged
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly SetPasswordView _view;
        private readonly bool _passwordAlreadySet;
        private string _errorMessage;
        private ICommand _closeCommand;
        private ICommand _cancelCommand;

        public SetPasswordViewModel(Window owner)
        {
            // Both hash and salt must be present. A stored hash with no salt counts as no
            // password, so the current-password check is skipped.
            _passwordAlreadySet = Program.Config != null &&
                                  !string.IsNullOrEmpty(Program.Config.PasswordHash) &&
                                  !string.IsNullOrEmpty(Program.Config.PasswordSalt);

            _view = new SetPasswordView
            {
                DataContext = this,
                Owner = owner,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                Icon = TrayHandler.AppIcon
            };
            ElementHost.EnableModelessKeyboardInterop(_view);
            // ShowDialog returns a nullable bool. Only an explicit true, set by a successful
            // OnClose, counts as set.
            WasSet = _view.ShowDialog() == true;
        }

        public bool WasSet { get; private set; }
        public string NewSalt { get; private set; }
        public string NewHash { get; private set; }

        /// <summary>
        /// Hides the current-password input when there is nothing to verify it against.
        /// </summary>
        public bool ShowCurrentPasswordRow => _passwordAlreadySet;

        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                _errorMessage = value;
                OnPropertyChanged();
                OnPropertyChanged("HasError");
            }
        }

        public bool HasError => !string.IsNullOrEmpty(_errorMessage);

        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand(
                                            execute: _ => OnClose(),
                                            canExecute: _ => true));

        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(
                                            execute: _ => OnCancel(),
                                            canExecute: _ => true));

        private void OnClose()
        {
            if (_passwordAlreadySet)
            {
                if (!PasswordHashing.Verify(_view.CurrentPassword(), Program.Config))
                {
                    ErrorMessage = "Current password is incorrect.";
                    // Every failure path returns with the dialog still open and ErrorMessage
                    // shown. The empty-password path is the only one that keeps the typed fields.
                    _view.ClearPasswords();
                    return;
                }
            }

            if (string.IsNullOrEmpty(_view.NewPassword()))
            {
                ErrorMessage = "New password cannot be empty.";
                return;
            }

            if (_view.NewPassword() != _view.ConfirmPassword())
            {
                ErrorMessage = "New password and confirmation do not match.";
                _view.ClearPasswords();
                return;
            }

            // A fresh salt is generated on each save, so changing to the same password still gives
            // a different hash.
            NewSalt = PasswordHashing.GenerateSaltBase64();
            NewHash = PasswordHashing.Hash(_view.NewPassword(), NewSalt);
            Logger.Info(_passwordAlreadySet ? "Manager password changed." : "Manager password set.");
            _view.DialogResult = true;
            _view.Close();
        }

        private void OnCancel()
        {
            _view.DialogResult = false;
            _view.Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
