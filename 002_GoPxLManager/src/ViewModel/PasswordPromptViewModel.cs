using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using GoPxLManager.View;
using GoPxLManager.Model;
using GoPxLNETCommon.ViewModel;
using NLog;

namespace GoPxLManager.ViewModel
{
    /// <summary>
    /// Modal prompt that checks the entered password against the stored hash and salt before an
    /// action proceeds.
    /// </summary>
    class PasswordPromptViewModel : INotifyPropertyChanged
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly PasswordPromptView _view;
        private readonly string _actionDescription;
        private string _errorMessage;
        private ICommand _closeCommand;
        private ICommand _cancelCommand;

        public PasswordPromptViewModel(string actionDescription)
        {
            _actionDescription = actionDescription;
            _view = new PasswordPromptView
            {
                DataContext = this,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                Icon = TrayHandler.AppIcon
            };
            ElementHost.EnableModelessKeyboardInterop(_view);
            // Only OnClose, after a correct password, sets DialogResult to true. Closing the
            // window any other way yields null or false, so WasConfirmed is false.
            WasConfirmed = _view.ShowDialog() == true;
        }

        public bool WasConfirmed { get; private set; }

        public string ActionDescription => _actionDescription;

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

        /// <summary>
        /// Gets the Close command.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand(
                                            execute: _ => OnClose(),
                                            canExecute: _ => true));

        /// <summary>
        /// Gets the Cancel command.
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(
                                            execute: _ => OnCancel(),
                                            canExecute: _ => true));

        private void OnClose()
        {
            // A wrong password keeps the dialog open, clears the field and shows an error.
            if (PasswordHashing.Verify(_view.Password(), Program.Config))
            {
                _view.DialogResult = true;
                // The password field is cleared before closing on every path.
                _view.ClearPassword();
                _view.Close();
                return;
            }

            Logger.Warn("Incorrect password entered.");
            ErrorMessage = "Incorrect password.";
            _view.ClearPassword();
        }

        private void OnCancel()
        {
            _view.DialogResult = false;
            _view.ClearPassword();
            _view.Close();
        }

        /// <summary>
        /// Shows the password dialog if password protection is enabled in config.
        /// Returns true if the action should proceed.
        /// </summary>
        public static bool Authorize(string actionDescription)
        {
            // Returns true without prompting when the feature is off, there is no config, or the
            // requirement is off. The dialog opens only when both hash and salt are stored.
            if (!Program.IsRequirePasswordEnabled)
                return true;

            if (Program.Config == null || !Program.Config.IsPasswordRequired)
                return true;

            if (string.IsNullOrEmpty(Program.Config.PasswordHash) ||
                string.IsNullOrEmpty(Program.Config.PasswordSalt))
            {
                // Should not normally happen: setting requirement without a hash.
                // Allow rather than locking out.
                Logger.Warn("Require-password setting is on but no hash is stored; allowing action.");
                return true;
            }

            var prompt = new PasswordPromptViewModel(actionDescription);
            return prompt.WasConfirmed;
        }

        /// <summary>
        /// Use this event to notify data bound UI element to gets updated. Usually triggered indirectly
        /// from <see cref="OnPropertyChanged"/>.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Use this method to notify connected UI about changes and call usually from inside the properties 
        /// setter methods.
        /// </summary>
        /// <param name="propertyName"></param>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
