/*
 * Hosts the viewer's Windows Forms control inside this WPF control and shows or hides the
 * tool-drawing window when the matching events arrive through the event aggregator. The
 * constructor checks its dependencies, resolves the view model from the container and sets it as
 * the data context, places the connection's control into ViewerHost, and then subscribes to the
 * two events. Both handlers resolve ToolDrawingView from the container on every call. Whether they
 * act on the same window therefore depends on how the container registers that view.
 */
using RaldaDor.CloudViewerApplication.Events;
using RaldaDor.CloudViewerApplication.Interfaces;
using RaldaDor.CloudViewerApplication.ViewModels;
using Reactive.EventAggregator;
using System;
using System.Windows.Controls;
using RaldaDor.CloudViewerUI.Interfaces;
using RaldaDor.CloudViewerUI.Views;
using Unity;

namespace RaldaDor.CloudViewerUI.Controls
{
    /// <summary>
    /// Logica di interazione per CloudViewerControl.xaml
    /// </summary>
    public partial class CloudViewerControl : UserControl
    {
        private readonly IUnityContainer _container;
        private readonly IViewerConnection _viewerConnection;
        private readonly EventAggregator _eventAggregator;
        private readonly ILogger _logger;

        public CloudViewerControl(IUnityContainer container, IViewerConnection viewerConnection, 
            EventAggregator eventAggregator, ILogger logger)
        {
            // If any dependency is null, the constructor throws before InitializeComponent runs,
            // so no half-built control is left.
            if (container is null || viewerConnection is null || eventAggregator is null || logger is null)
                throw new ArgumentException();

            InitializeComponent();

            _container = container;
            _viewerConnection = viewerConnection;
            _eventAggregator = eventAggregator;
            _logger = logger;

            DataContext = container.Resolve<CloudViewerViewModel>();

            // IViewerConnection.Control is a System.Windows.Forms.Control, so the viewer is hosted
            // here as a Windows Forms child.
            ViewerHost.Child = viewerConnection.Control; 

            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            _eventAggregator.GetEvent<ShowToolDrawingEvent>().Subscribe(OnShowToolDrawingEvent);
            _eventAggregator.GetEvent<HideToolDrawingEvent>().Subscribe(OnHideToolDrawingEvent);
        }

        private void OnShowToolDrawingEvent(ShowToolDrawingEvent e)
        {
            ToolDrawingView toolDrawingView = _container.Resolve<ToolDrawingView>();
            // The configuration flags are copied every time, so a window that is already visible
            // gets the new settings without Show being called again.
            toolDrawingView.HideToolCommands = e.Configuration.HideToolCommands;
            toolDrawingView.EnableToolConfirmCommand = e.Configuration.EnableToolConfirmCommand;
            toolDrawingView.EnableToolRemoveLastNodeCommand = e.Configuration.EnableToolRemoveLastNodeCommand;
            toolDrawingView.EnableToolAbortCommand = e.Configuration.EnableToolAbortCommand;
            if ( toolDrawingView.IsVisible == false )
                toolDrawingView.Show();
        }

        private void OnHideToolDrawingEvent(HideToolDrawingEvent e)
        {
            ToolDrawingView toolDrawingView = _container.Resolve<ToolDrawingView>();
            // Hide is called only on a visible window, which mirrors the IsVisible check before
            // Show above.
            if (toolDrawingView.IsVisible == true)
                toolDrawingView.Hide();
        }

    }
}
