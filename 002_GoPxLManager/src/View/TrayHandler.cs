using System;
using System.Windows.Forms;
using System.Windows.Media;
using GoPxLManager.Properties;
using GoPxLManager.ViewModel;
using GoPxLNETCommon.Model;

namespace GoPxLManager.View
{
    /// <summary>
    /// The tray icon and its menu. A double click opens the manager window.
    /// </summary>
    public class TrayHandler : IDisposable
    {
        private static ImageSource _appIcon;
        private readonly NotifyIcon _notifyIcon;

        /// <summary>
        /// The Manager's icon for its windows.
        /// </summary>
        public static ImageSource AppIcon => _appIcon ?? (_appIcon = Resources.ICON_GoPxL_Manager.ToImageSource());

        public TrayHandler()
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add("Open " + Program.ApplicationName, null, (sender, e) => Program.ActivateManager(settingsScreen: false));
            // Only the user's Exit asks for the password; the program's own exits do not.
            menu.Items.Add("Exit", null, (sender, e) =>
            {
                if (PasswordPromptViewModel.Authorize($"Exit {Program.ApplicationName}?")) Program.Exit();
            });
            _notifyIcon = new NotifyIcon
            {
                Icon = Resources.ICON_GoPxL_Manager,
                Text = Program.ApplicationName,
                ContextMenuStrip = menu,
                Visible = true
            };
            _notifyIcon.DoubleClick += (sender, e) => Program.ActivateManager(settingsScreen: false);
        }

        public void Dispose()
        {
            _notifyIcon.Visible = false;
            _notifyIcon.ContextMenuStrip.Dispose();
            _notifyIcon.Dispose();
        }
    }
}
