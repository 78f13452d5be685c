using System.Windows;

namespace GoPxLManager.View
{
    /// <summary>
    ///     Interaction logic for PasswordPromptView.xaml
    /// </summary>
    public partial class PasswordPromptView : Window
    {
        public PasswordPromptView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The entered password. A PasswordBox offers no binding, so the view model reads it here.
        /// </summary>
        public string Password()
        {
            return PasswordField.Password;
        }

        public void ClearPassword()
        {
            PasswordField.Clear();
        }
    }
}
