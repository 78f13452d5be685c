using System.Windows;

namespace GoPxLManager.ViewModel
{
    /// <summary>
    /// ISettingsViewModel interface represents the ViewModel for the Settings settings.
    /// It declares properties for managing program settings.
    /// </summary>
    public interface ISettingsViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether the Power-Line Assistant should launch on Windows startup or not.
        /// </summary>
        bool IsAutoLaunch { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the application should auto launch the web browser after the service is up or not.
        /// </summary>
        bool IsAutoLaunchBrowser { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the crash reporting feature is active or not.
        /// </summary>
        bool IsCrashReporting { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the notification feature is active or not.
        /// </summary>
        bool IsNotificationEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Licensing Support is allowed.
        /// </summary>
        bool IsLicensingSupport { get; set; }

        /// <summary>
        /// Show Settings window.
        /// </summary>
        void ShowSettingsWindow(IManagerViewModel managerViewModel, Window parent);

        /// <summary>
        /// Save settings.
        /// </summary>
        void SaveSettings();

        /// <summary>
        /// Update emulating status.
        /// </summary>
        void UpdateEmulatingStatus();
    }
}
