/*
 * Main window that builds the Unity container, registers the shared services and channels, then
 * resolves the logger, event aggregator, main view model and viewer control from it. Order matters
 * in the constructor: culture is set first so everything built afterwards on this thread sees it,
 * InitializeComponent runs before ConfigureContainer because the status handlers capture
 * status-bar controls, and nothing is resolved before registration. After construction the window
 * reacts to aggregator events for closing, log selection and clearing, cloud-close confirmation
 * and help. Closing asks for confirmation, and the Closed handler publishes ClosedEvent before
 * disposing the view model and the aggregator.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Reactive.EventAggregator;
using System.Reactive.Linq;
using RaldaDor.CloudViewerUI.Services;
using RaldaDor.CloudViewerUI.Interfaces;
using RaldaDor.CloudViewerUI.Controls;
using RaldaDor.CloudViewerApplication.Interfaces;
using RaldaDor.CloudViewerApplication.Events;
using RaldaDor.CloudViewerUI.Log;
using RaldaDor.CloudViewerApplication.ViewModels;
using RaldaDor.CloudViewerAggregator.Factories;
using RaldaDor.CloudViewerUI.Proxies;
using RaldaDor.CloudViewerUI.Tools;
using RaldaDor.ClouldViewerDomain;
using RaldaDor.ClouldViewerDomain.Interfaces;
using RaldaDor.Ply.Interfaces;
using RaldaDor.Ply.Factories;
using RaldaDor.CloudViewerUI.Utilities;
using System.Windows.Documents;

namespace RaldaDor.CloudViewerUI.Views
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView :
        Window, ICloudViewerApp
    {
        /// <summary>
        /// Only these two names pass IsCultureSupported; any other culture string leaves the thread
        /// culture unchanged.
        /// </summary>
        const string k_culture_en_us = "en-US";
        const string k_culture_it_it = "it-IT";

        /// <summary>
        /// OnHelpEvent picks the English file only when the current culture equals en-US; every
        /// other culture gets the Italian file.
        /// </summary>
        const string k_help_folder = "Help";
        const string k_help_file_it = "CDHelp_it.pdf";
        const string k_help_file_en = "CDHelp_en.pdf";

        /// <summary>
        /// Same MainViewModel instance as _disposable and DataContext, held through the interface
        /// used by ExchangeInputChannel.
        /// </summary>
        private readonly IInputChannelBindable _inputChannelBindable;

        private readonly IUnityContainer _container;
        private readonly EventAggregator _eventAggregator;
        private readonly ILogger _logger;
        /// <summary>
        /// Disposed in Window_Closed, after ClosedEvent has been published.
        /// </summary>
        private readonly IDisposable _disposable;

        /// <summary>
        /// When subscribed, the handler's return value decides whether the window may close,
        /// replacing the default confirmation box.
        /// </summary>
        public event ClosingEventHandler OnClosingEvent;

        /// <summary>
        /// Passing an empty string skips SetCurrentCulture, so the thread keeps its existing
        /// culture.
        /// </summary>
        public MainView() : this(string.Empty)
        {
        }
        public MainView(string culture)
        {
            if (!string.IsNullOrEmpty(culture))
            {
                SetCurrentCulture(culture);
            }

            InitializeComponent();

            // instance once IUnityContainer is all over the system
            // avoid calling container inside a class
            // call container inside this class only
            _container = new UnityContainer();

            ConfigureContainer();

            // The SetLogEvent handler attaches a trace listener that writes into the textLogger
            // box; it is attached before SetLog is called.
            _logger = _container.Resolve<ILogger>();
            // creates listener cos log service does not know UI
            _logger.SetLogEvent += () => Trace.Listeners.Add(new TextBoxTraceListener(textLogger));
            _logger.SetLog();

            _eventAggregator = _container.Resolve<EventAggregator>();

            // MainViewModel is registered without a lifetime manager, so each Resolve would build
            // a new one; this single instance is therefore kept as DataContext and in both fields.
            MainViewModel viewModel = _container.Resolve<MainViewModel>();
            // bind viewmodel to graphic element
            this.DataContext = viewModel;

            _inputChannelBindable = viewModel;
            _disposable = viewModel;

            // CloudViewerControl is also transient, so this resolve creates the one control placed
            // in the viewer area.
            ViewerContentControl.Children.Add(_container.Resolve<CloudViewerControl>());

            // Subscriptions come last because the handlers use _container, _logger and textLogger,
            // which are set above.
            SubscribeToEvents();
        }

        /// <summary>
        /// Sets both CurrentCulture and CurrentUICulture, so formatting and resource lookup follow
        /// the same culture.
        /// </summary>
        private void SetCurrentCulture(string culture)
        {
            if (IsCultureSupported(culture))
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            }
        }

        private bool IsCultureSupported(string culture)
        {
            return culture == k_culture_en_us || culture == k_culture_it_it;
        }

        /// <summary>
        /// Objects created here are registered as instances and also handed directly to
        /// ViewerProxy, so resolving them later returns the same objects the proxy uses.
        /// </summary>
        private void ConfigureContainer()
        {
            _container.RegisterInstance(this);

            _container.RegisterType<MainViewModel>();

            EventAggregator eventAggregator = new EventAggregator();
            _container.RegisterInstance(eventAggregator);

            // The container registers itself so types such as ToolDrawingView can receive it.
            _container.RegisterInstance<IUnityContainer>(_container);

            LoggerService loggerService = new LoggerService();
            _container.RegisterInstance<ILogger>(loggerService);

            _container.RegisterType<CloudViewerControl>();
            _container.RegisterType<CloudViewerViewModel>();

            // ContainerControlledLifetimeManager keeps one ToolDrawingView per container, and
            // InjectionConstructor fixes its arguments to this container and this window.
            _container.RegisterType<ToolDrawingView>(
                new ContainerControlledLifetimeManager(),
                new InjectionConstructor(_container, this)
                );

            // metodo che permette di associare due cose diverse
            _container.RegisterType<IWaitCursor, WaitCursor>();

            StatusOutputService statusOutput = new StatusOutputService();
            // These lambdas write into status-bar controls, which exist only because
            // InitializeComponent ran before ConfigureContainer.
            statusOutput.WriteToSystemInfoHandler = text => LeftStatusBarTextBlock.Text = text;
            statusOutput.WriteToDynamicInfoHandler = text => RightStatusBarTextBlock.Text = text;
            _container.RegisterInstance<IStatusOutput>(statusOutput);

            InteractiveTools interactiveTools = new InteractiveTools();
            _container.RegisterInstance<IInteractiveToolsConfig>(interactiveTools);

            DomainIdentifiersService domainIdentifiersService = new DomainIdentifiersService();
            _container.RegisterInstance<IDomainIdentifiersService>(domainIdentifiersService);

            ViewerProxy viewerProxy = new ViewerProxy(
                interactiveTools,
                domainIdentifiersService,
                eventAggregator,
                loggerService,
                statusOutput
                );

            // Registered under both interfaces so either one resolves to the same proxy.
            _container.RegisterInstance<IViewerProxy>(viewerProxy);
            _container.RegisterInstance<IViewerConnection>(viewerProxy);

            _container.RegisterInstance(PlyFacadeFactory.Create());

            _container.RegisterInstance<IResourceService>(new ResourceService());

            // build shared input_output service
            var transmissionChannel = 
                TransmissionChannelFactory.Create();

            // One transmission channel object serves as both input and output channel;
            // ExchangeInputChannel hands this instance back to its caller.
            _container.RegisterInstance<RaldaDor.CloudViewerAggregator.Interfaces.IInputChannel>(transmissionChannel);
            _container.RegisterInstance<RaldaDor.CloudViewerAggregator.Interfaces.IOutputChannel>(transmissionChannel);
        }

        private void SubscribeToEvents()
        {
            _eventAggregator.GetEvent<CloseEvent>().Subscribe(
                (CloseEvent e) =>
                {
                    OnCloseEvent();
                });

            _eventAggregator.GetEvent<SelectLogTextEvent>().Subscribe(OnSelectLogTextEvent);
            _eventAggregator.GetEvent<ClearLogTextEvent>().Subscribe(OnClearLogTextEvent);

            _eventAggregator.GetEvent<QueryClosingCloudEvent>().Subscribe(OnQueryClosingCloudEvent);

            _eventAggregator.GetEvent<HelpEvent>().Subscribe(
                (HelpEvent e) =>
                {
                    OnHelpEvent();
                });
        }

        /// <summary>
        /// Cancel becomes true only when the user answers No, which keeps the cloud open.
        /// </summary>
        private void OnQueryClosingCloudEvent(QueryClosingCloudEvent e)
        {
            IResourceService resourceService = _container.Resolve<IResourceService>();

            e.Cancel =
                (System.Windows.MessageBox.Show(
                resourceService.GetString("ClosingCloudText"),
                resourceService.GetString("CloseCloudText"),
                System.Windows.MessageBoxButton.YesNo) ==
                System.Windows.MessageBoxResult.No);
        }

        /// <summary>
        /// With several subscribers to OnClosingEvent, only the last handler's return value is
        /// used.
        /// </summary>
        private bool OnClosing()
        {
            bool isClosing;

            if (OnClosingEvent == null)
            {
                isClosing =
                    (MessageBox.Show(
                        Properties.Resources.ExitConfirmText,
                        Properties.Resources.ExitText,
                        MessageBoxButton.YesNo) ==
                    MessageBoxResult.Yes);
            }
            else
            {
                isClosing = OnClosingEvent();
            }

            return isClosing;
        }

        private void OnCloseEvent()
        {
            Close();
        }

        /// <summary>
        /// Close() from OnCloseEvent also passes through here, so a CloseEvent still needs
        /// confirmation.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = ! OnClosing();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Published before disposing, so subscribers still receive ClosedEvent while the
            // aggregator and view model are alive.
            _eventAggregator.Publish(new ClosedEvent());
            _disposable.Dispose();
            _eventAggregator.Dispose();
        }

        private void OnClearLogTextEvent(ClearLogTextEvent e)
        {
            textLogger.Document.Blocks.Clear();
        }

        private void OnSelectLogTextEvent(SelectLogTextEvent selectLogEvent)
        {
            SelectLogText(selectLogEvent.TextToSelect);
        }

        /// <summary>
        /// Centres the first occurrence of the text vertically in the log. For example, if the
        /// character rect spans 300 to 320, ViewportHeight is 200 and VerticalOffset is 50, the new
        /// offset is (620-200)/2+50 = 260.
        /// </summary>
        private void SelectLogText(string textToSearch)
        {
            TextRange range = new TextRange(textLogger.Document.ContentStart, textLogger.Document.ContentEnd);
            // IndexOf returns -1 when the text is missing, which makes firstPosition 0: the log
            // then stays where it is.
            int firstPosition = range.Text.IndexOf(textToSearch, 0) + 1;

            // The length check requires room after the match. For example, "hello" found at index
            // 4 gives firstPosition 5, which needs text length of at least 11.
            if (firstPosition > 0 && range.Text.Length >= firstPosition + 1 + textToSearch.Length)
            {
                TextPointer selectStart = range.Start.GetPositionAtOffset(firstPosition, LogicalDirection.Backward);
                TextPointer selectEnd = range.Start.GetPositionAtOffset(firstPosition + textToSearch.Length, LogicalDirection.Backward);

                Rect startPosRect = selectStart.GetCharacterRect(LogicalDirection.Backward);
                textLogger.ScrollToVerticalOffset(
                    ((startPosRect.Top + startPosRect.Bottom - textLogger.ViewportHeight) / 2) +
                    textLogger.VerticalOffset);
            }
        }

        private void OnHelpEvent()
        {
            string helpFile = (Thread.CurrentThread.CurrentCulture.Equals(new CultureInfo(k_culture_en_us)) ?
                k_help_file_en :
                k_help_file_it);
            // The path is resolved against the entry assembly's folder, not the working directory.
            string absoluteFile =
                Path.Combine(
                    Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                    k_help_folder,
                    helpFile);

            // Launch failures are logged instead of thrown, so a missing PDF leaves the window
            // running.
            try
            {
                Process.Start(new ProcessStartInfo { FileName = absoluteFile });
            }
            catch (Exception e)
            {
                _logger.LogError(Properties.Resources.LoadHelpFileError + " : " + e.Message + ": " + absoluteFile);
            }
        }

        public void ShowViewer()
        {
            Show();
        }

        /// <summary>
        /// Binds the view model to the caller's channel and returns this side's shared transmission
        /// channel, so the two sides swap channels.
        /// </summary>
        public RaldaDor.CloudViewerAggregator.Interfaces.IInputChannel ExchangeInputChannel(RaldaDor.CloudViewerAggregator.Interfaces.IInputChannel inputChannel)
        {
            _inputChannelBindable.BindToInputChannel(inputChannel);
            return _container.Resolve<RaldaDor.CloudViewerAggregator.Interfaces.IInputChannel>();
        }

    }
}
