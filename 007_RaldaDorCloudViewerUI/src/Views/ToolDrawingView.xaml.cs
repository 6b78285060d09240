/*
 * Secondary window that hosts a tool-drawing control resolved from the container, with write-only
 * properties forwarding flags to that control's view model. It is owned by the main window and
 * repositions near its right edge whenever the main window resizes. Closing only hides it, so the
 * single container-held instance can be shown again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Unity;
using RaldaDor.CloudViewerUI.Controls;
using RaldaDor.CloudViewerApplication.ViewModels;

namespace RaldaDor.CloudViewerUI.Views
{
    /// <summary>
    /// Interaction logic for ToolDrawingView.xaml
    /// </summary>
    public partial class ToolDrawingView : Window
    {
        /// <summary>
        /// Gap between this window's right edge and the main window's right edge.
        /// </summary>
        private const double k_right_margin = 10;

        private readonly IUnityContainer _container;
        private readonly ToolDrawingViewModel _toolDrawingViewModel;

        private readonly MainView _mainView;

        /// <summary>
        /// Captured once in Window_Initialized; the height also serves as the vertical offset below
        /// the main window's top.
        /// </summary>
        private double _viewWidth;
        private double _viewHeight;

        public bool HideToolCommands 
        { 
            set
            {
                _toolDrawingViewModel.HideToolCommands = value;
            }
        }

        public bool EnableToolConfirmCommand
        {
            set
            {
                _toolDrawingViewModel.EnableToolConfirmCommand = value;
            }
        }

        public bool EnableToolRemoveLastNodeCommand 
        { 
            set
            {
                _toolDrawingViewModel.EnableToolRemoveLastNodeCommand = value;
            }
        }

        public bool EnableToolAbortCommand 
        {
            set
            {
                 _toolDrawingViewModel.EnableToolAbortCommand = value;
            }
        }

        public ToolDrawingView(IUnityContainer container, MainView mainView)
        {
            // Only the container is checked here; mainView is first used in Window_Initialized.
            if (container == null)
            {
                throw new ArgumentException();
            }

            _mainView = mainView;

            InitializeComponent();

            _container = container;

            ToolDrawingControl toolDrawingControl = _container.Resolve<ToolDrawingControl>();
            ToolDrawingContentControl.Children.Add(toolDrawingControl);
            // The cast throws if the control's DataContext is not a ToolDrawingViewModel.
            _toolDrawingViewModel = (ToolDrawingViewModel)toolDrawingControl.DataContext;

            SizeToContent = SizeToContent.WidthAndHeight;
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            this.Owner = _mainView;//in tal modo finestra non coperta dall'altra

            _viewWidth = this.Width;
            _viewHeight = this.Height;

            _mainView.SizeChanged += MainWindow_SizeChanged;

            SetWindowPos(_mainView);
        }

        private void SetWindowPos(Window mainWindow)
        {
            // A maximized window's Left and Top keep the restored position, so 0 is used instead.
            // For example, Left 100, ActualWidth 1200 and view width 300 give 100+900-10 = 990.
            var mainWindowLeft = mainWindow.WindowState == WindowState.Maximized ? 0 : mainWindow.Left;
            var mainWindowTop = mainWindow.WindowState == WindowState.Maximized ? 0 : mainWindow.Top;

            this.Left = mainWindowLeft + (mainWindow.ActualWidth - _viewWidth) - k_right_margin;
            this.Top = mainWindowTop + _viewHeight;
        }

        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SetWindowPos((Window)sender);
        }

        /// <summary>
        /// Cancelling after hiding keeps the instance alive for later reuse.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }

    }
}
