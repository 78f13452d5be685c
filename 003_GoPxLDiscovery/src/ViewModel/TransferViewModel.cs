/*
 * Backs a TransferView window that lists discovery instances and reports how the user left it.
 * Initialize copies the instances and builds the view, and must run before ShowTransferView, whose
 * call is skipped while no view exists. The Close and Cancel commands raise Completed with true or
 * false. A window closed any other way raises Completed(false) from the closing handler, and _view
 * is set to null before each command closes the window so these paths can be told apart.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using GoPxLDiscovery.View;
using GoPxLNETCommon.Model;
using GoPxLNETCommon.ViewModel;
using NLog;

namespace GoPxLDiscovery.ViewModel
{
    public class TransferViewModel : INotifyPropertyChanged
    {
        //////////////////////////////////////////////////////
        ///------------------- Private ----------------------
        //////////////////////////////////////////////////////

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private TransferView _view;

        private ICommand _closeCommand;
        private ICommand _cancelCommand;

        private ObservableCollection<DiscoveryInstance> _instances;
        private DiscoveryInstance _selectedInstance;

        //////////////////////////////////////////////////////
        ///------------------- Public  ----------------------
        //////////////////////////////////////////////////////

        public delegate void CompletedHandler(bool success);

        public TransferViewModel()
        {
        }

        public void Initialize(List<DiscoveryInstance> instances)
        {
            // The list is copied, so later changes to the caller's list do not show in the window.
            _instances = new ObservableCollection<DiscoveryInstance>(instances);

            _view = new TransferView
            {
                DataContext = this,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            // Nulling _view here also makes a later ShowTransferView do nothing until Initialize
            // builds a new view.
            _view.ClosingEvent += (sender, e) =>
            {
                // OnClose and OnCancel have reported already and cleared the view.
                if (_view != null)
                {
                    Completed?.Invoke(false);
                }
                _view = null;
            };
        }

        public void ShowTransferView()
        {
            _view?.Show();
        }

        public ObservableCollection<DiscoveryInstance> Instances
        {
            get => _instances;
            set
            {
                _instances = value;
                OnPropertyChanged("Instances");
            }
        }

        public DiscoveryInstance SelectedInstance
        {
            get => _selectedInstance;
            set
            {
                _selectedInstance = value;
                OnPropertyChanged("SelectedInstance");
                // CanClose is derived from SelectedInstance, so its binding is refreshed here as
                // well.
                OnPropertyChanged("CanClose");
            }
        }

        public bool CanClose => SelectedInstance != null;

        /// <summary>
        /// Created on first access and cached; its can-execute test always returns true.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand(execute =>
        {
            OnClose();
        }, canExecute =>
        {
            return true;
        }));

        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(execute =>
        {
            OnCancel();
        }, canExecute =>
        {
            return true;
        }));

        private void OnClose()
        {
            // Completed runs before the window closes, and _view is cleared before Close so the
            // closing handler does not report false as well.
            Completed?.Invoke(true);
            var view = _view;
            _view = null;
            view.Close();
        }

        private void OnCancel()
        {
            // Same order as OnClose, but reports false.
            Completed?.Invoke(false);
            var view = _view;
            _view = null;
            view.Close();
        }

        //////////////////////////////////////////////////////
        ///--------------   Events And Handlers   -------------
        //////////////////////////////////////////////////////
        public event CompletedHandler Completed;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
