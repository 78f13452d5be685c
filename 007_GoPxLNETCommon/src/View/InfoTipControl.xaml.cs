using System.Windows.Controls;

namespace GoPxLNETCommon.View
{
    /// <summary>
    /// A small "i" mark that shows a tip when the mouse rests on it.
    /// </summary>
    public partial class InfoTipControl : UserControl
    {
        public InfoTipControl()
        {
            InitializeComponent();
        }

        public void SetText(string text)
        {
            TipIcon.ToolTip = new TextBlock { Text = text, TextWrapping = System.Windows.TextWrapping.Wrap, MaxWidth = 400 };
        }
    }
}
