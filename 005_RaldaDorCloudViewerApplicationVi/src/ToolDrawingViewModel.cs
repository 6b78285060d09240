/*
 * Exposes three commands that publish a confirm, remove-last-node or cancel event on the shared
 * event aggregator for whichever tool listens, plus four bindable flags. Each command's CanExecute
 * reads its Enable flag every time it is asked. Every flag setter raises PropertyChanged so that
 * bound views refresh.
 */
using RaldaDor.CloudViewerApplication.Events;
using RaldaDor.CloudViewerApplication.Utilities;
using Reactive.EventAggregator;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RaldaDor.CloudViewerApplication.ViewModels
{
    /// <summary>
    /// View model of the tool drawing panel: its commands ask the active tool to confirm, remove the
    /// last node or abort; the flags say which of them are shown and enabled.
    /// </summary>
    public class ToolDrawingViewModel : INotifyPropertyChanged
    {
        private readonly EventAggregator _eventAggregator;

        private bool _hideToolCommands;
        /// <summary>
        /// All three commands start enabled. With _hideToolCommands false, they also start shown.
        /// </summary>
        private bool _enableToolConfirmCommand = true;
        private bool _enableToolRemoveLastNodeCommand = true;
        private bool _enableToolAbortCommand = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool HideToolCommands
        {
            get => _hideToolCommands;
            // PropertyChanged is raised on every assignment, even when the value is unchanged; the
            // three setters below do the same.
            set
            {
                _hideToolCommands = value;
                OnPropertyChanged(nameof(HideToolCommands));
            }
        }
        public bool EnableToolConfirmCommand
        {
            get => _enableToolConfirmCommand;
            // Only PropertyChanged is raised here. ToolConfirmCommand sees the new value the next
            // time WPF asks CanExecute through CommandManager.RequerySuggested.
            set
            {
                _enableToolConfirmCommand = value;
                OnPropertyChanged(nameof(EnableToolConfirmCommand));
            }
        }
        public bool EnableToolRemoveLastNodeCommand
        {
            get => _enableToolRemoveLastNodeCommand;
            set
            {
                _enableToolRemoveLastNodeCommand = value;
                OnPropertyChanged(nameof(EnableToolRemoveLastNodeCommand));
            }
        }
        public bool EnableToolAbortCommand
        {
            get => _enableToolAbortCommand;
            set
            {
                _enableToolAbortCommand = value;
                OnPropertyChanged(nameof(EnableToolAbortCommand));
            }
        }

        public RelayCommand ToolConfirmCommand { get; }
        public RelayCommand ToolRemoveLastNodeCommand { get; }
        public RelayCommand ToolAbortCommand { get; }

        public ToolDrawingViewModel(EventAggregator eventAggregator)
        {
            // A null aggregator fails here with ArgumentException, not later when a command runs.
            _eventAggregator = eventAggregator ?? throw new ArgumentException();
            // The command parameter is ignored, and each execution publishes a new event instance.
            ToolConfirmCommand = new RelayCommand((_) => _eventAggregator.Publish(new ToolConfirmOperationEvent()), (_) => EnableToolConfirmCommand);
            ToolRemoveLastNodeCommand = new RelayCommand((_) => _eventAggregator.Publish(new ToolRemoveLastNodeEvent()), (_) => EnableToolRemoveLastNodeCommand);
            ToolAbortCommand = new RelayCommand((_) => _eventAggregator.Publish(new ToolCancelOperationEvent()), (_) => EnableToolAbortCommand);
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call skips raising the event when no view is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
