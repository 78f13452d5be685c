using System.Windows;

namespace GoPxLManager.View
{
    /// <summary>
    ///     Interaction logic for NewIpView.xaml
    /// </summary>
    public partial class NewIpView : Window
    {
        public NewIpView()
        {
            InitializeComponent();
        }
    }
}
