/*
 * Runs one emulation at a time. Emulate extracts a tar archive into a folder named after the
 * archive and starts the emulation executable that sits beside the entry assembly, passing it that
 * name and the given ports. After a fixed wait it opens the window, whose Url points at the
 * instance's local web port. The single EmulationInstance field holds the process that IsEmulating
 * checks. Closing the window or starting another emulation kills that process if it is alive and
 * disposes it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using GoPxLEmulator.Model;
using GoPxLEmulator.Properties;
using GoPxLEmulator.View;
using GoPxLNETCommon.Model;
using GoPxLNETCommon.ViewModel;
using NLog;

namespace GoPxLEmulator.ViewModel
{
    public class EmulatorViewModel : INotifyPropertyChanged
    {
        public const int DefaultEmulationWebPort = 8900;
        public const int EmulationBasePort = 4400;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private EmulatorView _view;
        private EmulationInstance _instance;
        private ICommand _refreshCommand;

        public EmulatorViewModel()
        {
        }

        public void Emulate(string sourceFile, int webPort, int basePort)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // One emulation at a time: the one before holds the emulator's ports.
            StopEmulation();
            var emulatorName = System.IO.Path.GetFileNameWithoutExtension(sourceFile);
            // e.g. a source file Demo.tar extracts into a Demo subfolder of the instances folder,
            // and Demo also becomes the title passed as --appid.
            var emulatorFolder = FileManager.EmulationInstancesFolder() + "\\" + emulatorName + "\\";
            FileManager.ExtractTarFile(sourceFile, emulatorFolder); 

            _instance = new EmulationInstance {
                Title = emulatorName,
                BasePort = basePort,
                WebPort = webPort
            };
            var success = StartEmulation(_instance);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // When the process fails to start, no window opens, and the instance with its
            // unstarted process stays in _instance.
            if (!success)
            {
                System.Windows.MessageBox.Show("Failed to start emulation instance.", "Error",
                    System.Windows.MessageBoxButton.OK);

                return;
            }

            // Blocks the calling thread for ten seconds before the window is shown.
            System.Threading.Thread.Sleep(10000);
            InitializeView();
        }

        public void InitializeView()
        {
            // Only one window exists at a time: a second call while it is open just brings it to
            // the front.
            if (_view == null)
            {
                _view = new EmulatorView();
                _view.DataContext = this;

                _view.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                _view.Icon = Resources.ICON_GoPxL_Emulator.ToImageSource();
                // Clearing the reference lets the next InitializeView create a fresh window
                // instead of activating a closed one. Closing the window ends the emulation.
                _view.ClosingEvent += (sender, e) => { _view = null; StopEmulation(); };
                // Lets the WPF window receive keyboard input when it is shown modelessly from a
                // Windows Forms message loop.
                ElementHost.EnableModelessKeyboardInterop(_view);
                _view.Show();
            }
            else
            {
                _view.Activate();
            }
        }

        public string Title => _instance.Title;
        /// <summary>
        /// Targets the loopback address on the instance's web port, or on port 8900 while no
        /// instance exists.
        /// </summary>
        public Uri Url => new Uri($"http://127.0.0.1:{(_instance?.WebPort ?? DefaultEmulationWebPort)}/");

        /// <summary>
        /// True while the emulation program that Emulate started runs.
        /// </summary>
        public bool IsEmulating
        {
            get
            {
                try
                {
                    return _instance?.Process != null && !_instance.Process.HasExited;
                }
                catch (InvalidOperationException)
                {
                    // The process failed to start.
                    return false;
                }
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards; it can always execute.
        /// </summary>
        public ICommand RefreshCommand =>
            _refreshCommand ?? (_refreshCommand = new RelayCommand(
                execute => { OnRefresh(); },
                canExecute => { return true; }));

        private void OnRefresh()
        {
            Logger.Debug("Refreshing browser.");
            _view.WebView.Reload();
        }

        private bool StartEmulation(EmulationInstance instance)
        {
            var appPath = GetBinaryPath();
            var arguments = GetAppArguments(instance);

            // The process object stays on the instance even if Start fails, which is why
            // IsEmulating catches InvalidOperationException from HasExited.
            instance.Process = new System.Diagnostics.Process
            {
                StartInfo =
                {
                    FileName = appPath,
                    Arguments = arguments,
                    CreateNoWindow = true,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal,
                }
            };

            try
            {
                Logger.Info(
                    $"Starting emulation process {instance.Process.StartInfo.FileName} with arguments {instance.Process.StartInfo.Arguments}.");

                instance.Process.Start();
            }
            catch (Exception e)
            {
                Logger.Error(e,
                    $"Failed to start emulation process {instance.Process.StartInfo.FileName} with arguments {instance.Process.StartInfo.Arguments}.");

                // Failure is reported only through the log and this false return, which Emulate
                // turns into a message box.
                return false;
            }

            return true;
        }

        private void StopEmulation()
        {
            // Kill runs only while the process is alive; Dispose then runs either way and is
            // skipped when there is no instance or process.
            if (IsEmulating)
            {
                _instance.Process.Kill();
            }
            _instance?.Process?.Dispose();
        }

        private string GetBinaryPath()
        {
            // Full path of the entry assembly's file; the emulation executable is looked up in the
            // same directory.
            var directoryPath = System.Reflection.Assembly.GetEntryAssembly()?.Location;

            if (directoryPath == null)
            {
                throw new FieldAccessException("Exe path not found from assembly");
            }

            return System.IO.Path.GetDirectoryName(directoryPath) + "\\GoPxLEmulation.exe";
        }

        private string GetAppArguments(EmulationInstance instance)
        {
            // e.g. Title Demo, WebPort 8900 and BasePort 4400 give --appid="Demo"
            // --root=<emulation folder> --webport=8900 --baseport=4400; only the title is quoted.
            return $"--appid=\"{instance.Title}\" --root={FileManager.EmulationFolder()} --webport={instance.WebPort}" +
                   $" --baseport={instance.BasePort}";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling member's name, so a property setter can call this
        /// without an argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
