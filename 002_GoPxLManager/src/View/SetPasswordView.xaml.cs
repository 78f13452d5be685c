using System.Windows;

namespace GoPxLManager.View
{
    /// <summary>
    ///     Interaction logic for SetPasswordView.xaml
    /// </summary>
    public partial class SetPasswordView : Window
    {
        public SetPasswordView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty when the current password row is hidden (no password set yet).
        /// </summary>
        public string CurrentPassword()
        {
            return CurrentPasswordBox.Password;
        }

        public string NewPassword()
        {
            return NewPasswordBox.Password;
        }

        public string ConfirmPassword()
        {
            return ConfirmPasswordBox.Password;
        }

        public void ClearPasswords()
        {
            CurrentPasswordBox.Clear();
            NewPasswordBox.Clear();
            ConfirmPasswordBox.Clear();
        }
    }
}
