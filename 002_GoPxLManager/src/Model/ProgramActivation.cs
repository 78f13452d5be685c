/*
 * Lets a second launch of the program hand work to the already running one through a named pipe
 * that only the current Windows user can open. The constructor starts a background STA thread that
 * creates the pipe server and loops. Each pass waits for a client, reads one UTF-16 message,
 * disconnects, and calls the application's Activate with a file path and a restart flag. Shutdown
 * clears the running flag and then connects once itself to wake the blocked wait, so the loop sees
 * the flag and leaves. If the pipe cannot be opened for lack of access, the program shows a
 * message unless silent and exits.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows;
using NLog;

namespace GoPxLManager.Model
{
    public class ProgramActivation
    {
        /// <summary>
        /// Milliseconds Shutdown waits for its wake-up connection; ServerShutdownWait is the pause
        /// in milliseconds afterwards, giving the server thread time to leave its loop and dispose
        /// the pipe.
        /// </summary>
        public const int ConnectTimeout = 100;
        public const int ServerShutdownWait = 150;

        public static string GoPxLManagerActivateString = "GoPxLManagerPipe-Activate";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly AppContext _application;
        private bool _running;
        /// <summary>
        /// Set by the server thread while its pipe loop runs; Shutdown opens a wake-up connection
        /// only when it is true.
        /// </summary>
        private bool _serverAlive;

        public ProgramActivation(AppContext application)
        {
            _running = true;
            _serverAlive = false;
            _application = application;
            var serverThread = new Thread(ServerThread);
            serverThread.SetApartmentState(ApartmentState.STA);
            serverThread.Start();
        }

        public void Shutdown()
        {
            // Cleared before connecting, so the server, woken by this connection, skips Activate
            // and ends its loop.
            _running = false;
            if (_serverAlive)
            {
                try
                {
                    using (NamedPipeClientStream client = new NamedPipeClientStream(GoPxLManagerActivateString))
                    {
                        client.Connect(ConnectTimeout);
                    }
                }
                catch (IOException)
                {
                    Logger.Warn("An existing pipe connection has been broken in program activation shutdown.");
                }

                Thread.Sleep(ServerShutdownWait);
            }
        }

        private void ServerThread()
        {
            _serverAlive = true;
            try
            {
                var user = WindowsIdentity.GetCurrent().User;
                if (user == null)
                {
                    Logger.Error("User name is empty. Abandoning program activation.");
                    _serverAlive = false;
                    return;
                }

                var security = new PipeSecurity();
                // The single rule grants read and write only to the current user's SID, so
                // processes run by other accounts are denied.
                security.AddAccessRule(new PipeAccessRule(user, PipeAccessRights.ReadWrite, AccessControlType.Allow));

                // At most one server instance, byte mode and 2048-byte buffers; a client message
                // longer than the 2048-byte read buffer is cut at that length.
                using (NamedPipeServerStream pipeServer = NamedPipeServerStreamAcl.Create(GoPxLManagerActivateString, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.None, 2048, 2048, security))
                {
                    while (_running)
                    {
                        pipeServer.WaitForConnection();

                        string executeApp = "";
                        bool isRestart = false;

                        var buffer = new byte[2048];
                        var length = pipeServer.Read(buffer, 0, buffer.Length);
                        var unicode = new UnicodeEncoding();
                        // Buffer length can be accidentally too long so we need to remove '\0' characters from it here.
                        var message = length == 0 ? null : unicode.GetString(buffer).Trim('\0');
                        if (message?.Length > 0)
                        {
                            // '2' starts a program restart.
                            switch (message.Substring(0, 1))
                            {
                                case "1": // File association activation.
                                    if (message.Length > 1)
                                    {
                                        // For the message "1,D:\a.gpsup" the text after index 2 is
                                        // "D:\a.gpsup"; a message of exactly "1" leaves executeApp
                                        // empty, and any other first character falls through to an
                                        // empty path with no restart.
                                        executeApp = message.Substring(2); // Skip '1' + ','
                                    }
                                    break;
                                case "2": // Program restart.
                                    isRestart = true;
                                    break;
                            }
                        }

                        // Disconnecting frees the single pipe instance for the next client before
                        // Activate is called.
                        pipeServer.Disconnect();

                        // False only after Shutdown; the while condition then also ends the loop.
                        if (_running)
                        {
                            Logger.Info("Activating the current running application.");
                            _application.Activate(executeApp, isRestart);
                        }
                    }
                }
            }
            catch (IOException ioe) // This happens when application is being closed. Then the pipe connection is closed and no problem.
            {
                Logger.Error(ioe, "Pipe closed in program activation.");
            }
            catch (UnauthorizedAccessException uae)
            {
                // This happens when the application has been started from several users and if it is restarted
                // or run to activate the running program, it cannot access the named pipe.
                Logger.Error(uae, "UnauthorizedAccessException in program activation. Another program instance is running - possibly from another user account. Exiting program.");
                string message = $"Another version of {Program.ApplicationName} is already running.{Environment.NewLine}Please check the Windows system tray from all users on this computer.";
                if (!AppContext.IsSilent)
                {
                    MessageBox.Show(message, Program.ApplicationName);
                }
                // Reached whether or not the message box was shown.
                Program.Exit();
            }
            catch (Exception exception)
            {
                Logger.Error(exception, "Unknown exception in program activation.");
            }
            // Reached on loop exit and after every caught exception, so a later Shutdown does not
            // try to wake a server that has ended.
            _serverAlive = false;
        }
    }
}
