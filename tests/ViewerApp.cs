/*
 * Assembles the viewer's view models in a Unity container so tests can drive them without a
 * window. The constructor registers the shared instances first and resolves MainViewModel,
 * CloudViewerViewModel and ToolDrawingViewModel last, so all three receive the same event
 * aggregator, tools, proxy and channels. Two channels stand for the two directions: tests publish
 * into Host, which MainViewModel is bound to, and subscribe on FromViewer to see what the viewer
 * sends out. WritePly supplies a small cloud whose coordinates the tests turn into expected
 * numbers.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using RaldaDor.CloudViewerAggregator.Factories;
using RaldaDor.CloudViewerAggregator.Interfaces;
using RaldaDor.CloudViewerApplication.Interfaces;
using RaldaDor.CloudViewerApplication.ViewModels;
using RaldaDor.CloudViewerUI.Proxies;
using RaldaDor.CloudViewerUI.Services;
using RaldaDor.CloudViewerUI.Tools;
using RaldaDor.ClouldViewerDomain;
using RaldaDor.ClouldViewerDomain.Interfaces;
using RaldaDor.Ply.Factories;
using Reactive.EventAggregator;
using Unity;

namespace Tests
{
    /// <summary>
    /// The viewer's classes joined as MainView.ConfigureContainer joins them, without the WPF window
    /// (WPF does not run under Mono): the wait cursor is the only piece replaced.
    /// </summary>
    public class ViewerApp
    {
        /// <summary>
        /// Registered as a type, so each resolve gets a new instance whose Dispose does nothing.
        /// </summary>
        private class NoWaitCursor : IWaitCursor { public void Dispose() { } }

        /// <summary>
        /// Keeps every traced message as one entry; Log exposes the list so tests can search the
        /// viewer's messages.
        /// </summary>
        private class LogLines : TraceListener
        {
            public List<string> Lines { get; } = new List<string>();
            public override void Write(string message) => Lines.Add(message);
            public override void WriteLine(string message) => Lines.Add(message);
        }

        private readonly LogLines _log = new LogLines();

        public EventAggregator Events { get; } = new EventAggregator();
        public InteractiveTools Tools { get; } = new InteractiveTools();
        public ViewerProxy Proxy { get; }
        public MainViewModel Main { get; }
        public CloudViewerViewModel Cloud { get; }
        public ToolDrawingViewModel ToolDrawing { get; }
        public ITransmissionChannel Host { get; } = TransmissionChannelFactory.Create();
        public IInputChannel FromViewer { get; }
        public List<string> Log => _log.Lines;

        public ViewerApp()
        {
            var container = new UnityContainer();
            container.RegisterInstance(Events);
            container.RegisterInstance<IUnityContainer>(container);
            var logger = new LoggerService();
            container.RegisterInstance<ILogger>(logger);
            container.RegisterType<IWaitCursor, NoWaitCursor>();
            var statusOutput = new StatusOutputService();
            container.RegisterInstance<IStatusOutput>(statusOutput);
            container.RegisterInstance<IInteractiveToolsConfig>(Tools);
            var identifiers = new DomainIdentifiersService();
            container.RegisterInstance<IDomainIdentifiersService>(identifiers);
            // Built by hand from the instances above, so the proxy and the view models resolved
            // later share the same tools, identifiers, events, logger and status output.
            Proxy = new ViewerProxy(Tools, identifiers, Events, logger, statusOutput);
            container.RegisterInstance<IViewerProxy>(Proxy);
            container.RegisterInstance(PlyFacadeFactory.Create());
            container.RegisterInstance<IResourceService>(new ResourceService());
            // One channel is registered under both interfaces, so whatever the view models publish
            // as output reaches FromViewer subscribers.
            var channel = TransmissionChannelFactory.Create();
            container.RegisterInstance<IInputChannel>(channel);
            container.RegisterInstance<IOutputChannel>(channel);
            FromViewer = channel;

            // Added before resolving, so messages written while the view models are built are
            // captured as well.
            Trace.Listeners.Add(_log);
            Main = container.Resolve<MainViewModel>();
            Cloud = container.Resolve<CloudViewerViewModel>();
            ToolDrawing = container.Resolve<ToolDrawingViewModel>();
            // Host is a separate channel; publishing on it simulates messages coming in from the
            // host.
            Main.BindToInputChannel(Host);
            // The window lays the 3D control out at this size.
            Proxy.Control.Size = new System.Drawing.Size(100, 100);
        }

        /// <summary>
        /// A square cloud 10 m wide seen from above fills the 100 px control: (x, y) in metres is at
        /// pixel (10 x, 100 - 10 y).
        /// </summary>
        public static string WritePly(double shiftX, double shiftY, double shiftZ)
        {
            // GetTempFileName creates an empty file at the base path; the returned name is that
            // path with .ply appended. The vertices are four corners with z 0 to 3 and the centre
            // (5, 5) with z 4, and the shift comments are what GetMetadata later reads back.
            var file = Path.GetTempFileName() + ".ply";
            File.WriteAllText(file, "ply\nformat ascii 1.0\n" +
                $"comment refsys: EPSG:3003\ncomment geoid: G1\ncomment shiftX: {shiftX}\ncomment shiftY: {shiftY}\ncomment shiftZ: {shiftZ}\n" +
                "element vertex 5\nproperty float x\nproperty float y\nproperty float z\nend_header\n" +
                "0 0 0\n10 0 1\n10 10 2\n0 10 3\n5 5 4\n");
            return file;
        }
    }
}
