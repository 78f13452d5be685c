/*
 * Shows Windows toast notifications while the manager runs minimized and turns clicks on them into
 * calls that open the manager window. The constructor does nothing unless notifications are
 * enabled in the configuration and the app is not silent. Otherwise it attaches one activation
 * handler, then shows a startup toast tagged "Tray" and, only when warning text is given, a second
 * toast tagged "Association". A click on the first opens the main window, and a click on the
 * second opens the settings screen. PrepareForExit clears the toasts this app has shown and undoes
 * the compat registration.
 */
using GoPxLNETCommon.Model;
using Microsoft.Toolkit.Uwp.Notifications;
using System;
using System.IO;
using System.Windows.Threading;
using Windows.Foundation.Collections;

namespace GoPxLManager.View
{
    class NotificationHandler
    {
        public NotificationHandler(string associationWarning)
        {
            // With notifications off or in silent mode, no toast is shown and no activation
            // handler is attached.
            if (Program.Config.IsNotificationEnabled && !AppContext.IsSilent) { CreateNotifications(associationWarning); }
        }

        public void PrepareForExit()
        {
            // Clearing history first removes this app's toasts from the Action Center before the
            // registration is removed.
            ToastNotificationManagerCompat.History.Clear();
            ToastNotificationManagerCompat.Uninstall();
        }

        private void CreateNotifications(string associationWarning)
        {
            // The activation handler is attached before any toast is shown, so a click on either
            // toast below is handled. It runs on a background thread; the windows open on this
            // (the UI) thread's dispatcher.
            var dispatcher = Dispatcher.CurrentDispatcher;
            ToastNotificationManagerCompat.OnActivated += toastArgs =>
            {
                try
                {
                    ToastArguments args = ToastArguments.Parse(toastArgs.Argument);
                    ValueSet userInput = toastArgs.UserInput;

                    // The keys match the AddArgument names used below, and a toast carrying
                    // neither key is ignored.
                    if (args.Contains("Tray"))
                    {
                        Logger.Info($"User has clicked the Windows notification, activating the {Program.ApplicationName} window.");
                        // Invoke blocks the activation thread until ActivateManager has finished
                        // on the UI thread.
                        dispatcher.Invoke(() =>
                        {
                            Program.ActivateManager(settingsScreen: false);
                        });
                    }
                    else if (args.Contains("Association"))
                    {
                        Logger.Info($"User has clicked the Windows notification, activating the {Program.ApplicationName} Settings window.");
                        dispatcher.Invoke(() =>
                        {
                            Program.ActivateManager(settingsScreen: true);
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged and not rethrown, so they do not escape on the
                    // notification thread.
                    Logger.Error(ex, "Windows ToastNotificationManager activation failed.");
                }
            };

            Logger.Info("Creating Windows notification.");
            // General message on app startup.
            try
            {
                new ToastContentBuilder()
                    .AddText($"{Program.ApplicationName} is running minimized.")
                    .AddText("See Windows Tray for the application.")
                    .AddArgument("Tray", 1)
                    .Show();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Windows ToastContentBuilder startup failed.");
            }

            // Warning about users editing the file association.
            if (!string.IsNullOrEmpty(associationWarning))
            {
                try
                {
                    ToastContentBuilder tcBuilder = new ToastContentBuilder();
                    // Each line becomes its own text element, so "A\r\nB" gives two text lines,
                    // and empty lines are kept because of StringSplitOptions.None.
                    foreach (string line in associationWarning.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
                    {
                        tcBuilder = tcBuilder.AddText(line);

                    }
                    string ImageUri = Path.Combine(FileManager.ResourcesFolder(), "alert.svg");
                    // The icon is optional, and without the file the toast keeps its default logo.
                    if (File.Exists(ImageUri))
                    {
                        tcBuilder = tcBuilder.AddAppLogoOverride(new Uri(ImageUri));
                    }
                    tcBuilder.AddArgument("Association", 2)
                        .Show();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Windows ToastContentBuilder association warning failed.");
                }
            }
        }

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
