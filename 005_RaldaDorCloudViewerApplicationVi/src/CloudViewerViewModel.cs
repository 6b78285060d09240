/*
 * View model that turns the viewer's state into bindable flags, info texts and commands for a
 * point-cloud view, and passes user actions on to the viewer proxy. The constructor wires
 * everything in order: it stores its services, builds commands that forward to the proxy, then
 * subscribes handlers on the event aggregator. Other components talk to it only through those
 * events. A PlyDataEvent supplies the vertex shift, reference system and geoid code, which are
 * kept in fields. Coordinate display adds the shift back, and both save paths pass all three to
 * the proxy. Close events clear the proxy, the shift, the point size and every toggle flag.
 */
using RaldaDor.ClouldViewerDomain.Entities;
using RaldaDor.CloudViewerApplication.Entities;
using RaldaDor.CloudViewerApplication.Events;
using RaldaDor.CloudViewerApplication.Interfaces;
using RaldaDor.CloudViewerApplication.Utilities;
using Reactive.EventAggregator;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Unity;

namespace RaldaDor.CloudViewerApplication.ViewModels
{
    public class CloudViewerViewModel : INotifyPropertyChanged
    {
        private readonly IUnityContainer _container;
        private readonly IViewerProxy _viewerProxy;
        private readonly IInteractiveToolsConfig _interactiveToolsConfig;
        private readonly EventAggregator _eventAggregator;
        private readonly ILogger _logger;
        private readonly IStatusOutput _statusOutput;
        private readonly IResourceService _resourceService;

        /// <summary>
        /// Point size counter. Its CanIncrement and CanDecrement gate the two point-size commands,
        /// and the values returned by Increment and Decrement are what the proxy receives. Reset
        /// restores it whenever a cloud is closed.
        /// </summary>
        private readonly PointSize _pointSize;

        /// <summary>
        /// Shift that was taken away from the cloud's vertices. It stays null until a PlyDataEvent
        /// arrives and is set back to null by Reset, so every reader has to handle null;
        /// FromNormalization does.
        /// </summary>
        private CloudVertexShift _cloudVertexShift;

        /// <summary>
        /// The four tool flags are kept mutually exclusive by their setters, and the two view flags
        /// form a separate exclusive pair. The tool command handlers below do not set these flags;
        /// only OnLoadPointCloudEvent and ResetCommanUI do.
        /// </summary>
        private bool _isHomeToolActive;
        private bool _isSimpleSelectionToolActive;
        private bool _isLineToolActive;
        private bool _isPolylineToolActive;
        private bool _isPerspectiveViewActive;
        private bool _isOrthogonalViewActive;

        public event PropertyChangedEventHandler PropertyChanged;
        public bool IsHomeToolActive
        {
            get => _isHomeToolActive;
            // Setting true clears the other three tool flags. Those nested setters receive false,
            // so the exclusivity branch does not run again and there is no recursion. Setting
            // false leaves the others as they are, so all four can end up false. PropertyChanged
            // is raised even when the value does not change.
            set
            {
                _isHomeToolActive = value;
                OnPropertyChanged(nameof(IsHomeToolActive));
                if (_isHomeToolActive)
                {
                    IsSimpleSelectionToolActive = false;
                    IsLineToolActive = false;
                    IsPolylineToolActive = false;
                }
            }
        }
        public bool IsSimpleSelectionToolActive
        {
            get => _isSimpleSelectionToolActive;
            set
            {
                _isSimpleSelectionToolActive = value;
                OnPropertyChanged(nameof(IsSimpleSelectionToolActive));
                if (_isSimpleSelectionToolActive)
                {
                    IsHomeToolActive = false;
                    IsLineToolActive = false;
                    IsPolylineToolActive = false;
                }

            }
        }
        public bool IsLineToolActive
        {
            get => _isLineToolActive;
            set
            {
                _isLineToolActive = value;
                OnPropertyChanged(nameof(IsLineToolActive));
                if (_isLineToolActive)
                {
                    IsHomeToolActive = false;
                    IsSimpleSelectionToolActive = false;
                    IsPolylineToolActive = false;
                }
            }
        }
        public bool IsPolylineToolActive
        {
            get => _isPolylineToolActive;
            set
            {
                _isPolylineToolActive = value;
                OnPropertyChanged(nameof(IsPolylineToolActive));
                if (_isPolylineToolActive)
                {
                    IsHomeToolActive = false;
                    IsSimpleSelectionToolActive = false;
                    IsLineToolActive = false;
                }
            }
        }
        public bool IsPerspectiveViewActive
        {
            get => _isPerspectiveViewActive;
            // Setting true forces IsOrthogonalViewActive to false, and the orthogonal setter does
            // the reverse. Setting false touches neither, so both flags can be false, as after
            // ResetCommanUI.
            set
            {
                _isPerspectiveViewActive = value;
                OnPropertyChanged(nameof(IsPerspectiveViewActive));
                if (_isPerspectiveViewActive)
                    IsOrthogonalViewActive = false;
            }
        }
        public bool IsOrthogonalViewActive
        {
            get => _isOrthogonalViewActive;
            set
            {
                _isOrthogonalViewActive = value;
                OnPropertyChanged(nameof(IsOrthogonalViewActive));
                if (_isOrthogonalViewActive)
                    IsPerspectiveViewActive = false;
            }
        }

        /// <summary>
        /// Reference system and geoid code copied from the last PlyDataEvent and passed to both
        /// save paths. Reset does not clear them, so they keep their old values until the next
        /// PlyDataEvent overwrites them.
        /// </summary>
        private string _refSys = string.Empty;
        private string _geoIdCode = string.Empty;

        private string _currentCoordinateInfoText = string.Empty;
        public string CurrentCoordinateInfoText
        {
            get => _currentCoordinateInfoText;
            set
            {
                _currentCoordinateInfoText = value;
                OnPropertyChanged(nameof(CurrentCoordinateInfoText));
            }
        }

        /// <summary>
        /// Text for the length between the last two vertices of the tool being drawn. It is empty
        /// when fewer than two vertices exist and is cleared when an operation is canceled or a
        /// graphic object is created.
        /// </summary>
        private string _lastSegmentLenghtInfoText = string.Empty;
        public string LastSegmentLenghtInfoText
        {
            get => _lastSegmentLenghtInfoText;
            set
            {
                _lastSegmentLenghtInfoText = value;
                OnPropertyChanged(nameof(LastSegmentLenghtInfoText));
            }
        }

        private string _polyLineLenghtInfoText = string.Empty;
        public string PolyLineLenghtInfoText
        {
            get => _polyLineLenghtInfoText;
            set
            {
                _polyLineLenghtInfoText = value;
                OnPropertyChanged(nameof(PolyLineLenghtInfoText));
            }
        }

        public RelayCommand HomeCommand { get; private set; }
        public RelayCommand SelectorCommand { get; private set; }
        public RelayCommand LineCommand { get; private set; }
        public RelayCommand PolylineCommand { get; private set; }
        public RelayCommand DeleteSelectionCommand { get; private set; }
        public RelayCommand ZoomInCommand { get; private set; }
        public RelayCommand ZoomOutCommand { get; private set; }
        public RelayCommand PerspectiveViewCommand { get; private set; }
        public RelayCommand OrthogonalViewCommand { get; private set; }
        public RelayCommand UpperViewCommand { get; private set; }
        public RelayCommand FrontViewCommand { get; private set; }
        public RelayCommand BottomViewCommand { get; private set; }
        public RelayCommand BackViewCommand { get; private set; }
        public RelayCommand LeftViewCommand { get; private set; }
        public RelayCommand RightViewCommand { get; private set; }
        public RelayCommand PointSizePlusCommand { get; private set; }
        public RelayCommand PointSizeMinusCommand { get; private set; }

        public CloudViewerViewModel(IUnityContainer container,
                                    IViewerProxy viewerProxy,
                                    IInteractiveToolsConfig interactiveToolsConfig,
                                    EventAggregator eventAggregator,
                                    ILogger logger,
                                    IStatusOutput statusOutput,
                                    IResourceService resourceService)
        {
            // If any dependency is null, the constructor throws a plain ArgumentException with no
            // parameter name or message.
            if (container == null ||
                viewerProxy == null ||
                interactiveToolsConfig == null ||
                eventAggregator == null ||
                logger == null ||
                statusOutput == null ||
                resourceService == null)
                throw new ArgumentException();

            _container = container;
            _viewerProxy = viewerProxy;
            _interactiveToolsConfig = interactiveToolsConfig;
            _eventAggregator = eventAggregator;
            _logger = logger;
            _statusOutput = statusOutput;
            _resourceService = resourceService;

            // _pointSize must exist before the UI first queries the point-size commands'
            // CanExecute, because those lambdas read it.
            _pointSize = new PointSize(1, 0, 10);

            // Commands are built and handlers subscribed only after every field is set, so a
            // handler fired right after subscription already finds its services in place.
            LoadCommands();
            SubscribeToEvents();
            ConfigTools();
        }

        private void LoadCommands()
        {
            // Each command's CanExecute requires _viewerProxy.HasContent, so every button is
            // disabled until a cloud is loaded. The two point-size commands also require the
            // counter to have room to move.
            HomeCommand = new RelayCommand((_) => OnHome(), (_) => _viewerProxy.HasContent);
            SelectorCommand = new RelayCommand((_) => OnSelector(), (_) => _viewerProxy.HasContent);
            LineCommand = new RelayCommand((_) => OnLine(), (_) => _viewerProxy.HasContent);
            PolylineCommand = new RelayCommand((_) => OnPolyline(), (_) => _viewerProxy.HasContent);
            DeleteSelectionCommand = new RelayCommand((_) => OnDeleteSelection(), (_) => _viewerProxy.HasContent);
            ZoomInCommand = new RelayCommand((_) => OnZoomIn(), (_) => _viewerProxy.HasContent);
            ZoomOutCommand = new RelayCommand((_) => OnZoomOut(), (_) => _viewerProxy.HasContent);
            PointSizePlusCommand = new RelayCommand((_) => OnPointSizePlus(), (_) => _viewerProxy.HasContent && _pointSize.CanIncrement);
            PointSizeMinusCommand = new RelayCommand((_) => OnPointSizeMinus(), (_) => _viewerProxy.HasContent && _pointSize.CanDecrement);
            PerspectiveViewCommand = new RelayCommand((_) => OnPerspectiveView(), (_) => _viewerProxy.HasContent);
            OrthogonalViewCommand = new RelayCommand((_) => OnOrthogonalView(), (_) => _viewerProxy.HasContent);
            UpperViewCommand = new RelayCommand((_) => OnUpperView(), (_) => _viewerProxy.HasContent);
            FrontViewCommand = new RelayCommand((_) => OnFrontView(), (_) => _viewerProxy.HasContent);
            BottomViewCommand = new RelayCommand((_) => OnBottomView(), (_) => _viewerProxy.HasContent);
            BackViewCommand = new RelayCommand((_) => OnBackView(), (_) => _viewerProxy.HasContent);
            LeftViewCommand = new RelayCommand((_) => OnLeftView(), (_) => _viewerProxy.HasContent);
            RightViewCommand = new RelayCommand((_) => OnRightView(), (_) => _viewerProxy.HasContent);
        }
        private void SubscribeToEvents()
        {
            // Incoming events fall into four groups: cloud lifecycle (load, data, close, closed),
            // file saving, tool operations (confirm, remove last node, cancel) and viewer feedback
            // (coordinate, vertex added/removed, object created). Each group is handled below.
            _eventAggregator.GetEvent<PlyDataEvent>().Subscribe(OnPlyDataEvent);
            _eventAggregator.GetEvent<ViewerCoordinateChangedEvent>().Subscribe(OnViewerCoordinateChangedEvent);
            _eventAggregator.GetEvent<ToolCanceledOperationEvent>().Subscribe(OnToolCanceledOperationEvent);
            _eventAggregator.GetEvent<ViewerAddedVertexEvent>().Subscribe(OnViewerAddVertexEvent);
            _eventAggregator.GetEvent<ViewerRemovedVertexEvent>().Subscribe(OnViewerRemoveVertexEvent);
            _eventAggregator.GetEvent<CloseCloudEvent>().Subscribe(OnCloseCloudEvent);
            _eventAggregator.GetEvent<SaveFileEvent>().Subscribe(OnSaveFileEvent);
            _eventAggregator.GetEvent<SaveFileAsEvent>().Subscribe(OnSaveFileAsEvent);
            _eventAggregator.GetEvent<ToolCancelOperationEvent>().Subscribe(OnToolAbortEvent);
            _eventAggregator.GetEvent<ToolRemoveLastNodeEvent>().Subscribe(OnToolRemoveLastNodeEvent);
            _eventAggregator.GetEvent<ToolConfirmOperationEvent>().Subscribe(OnToolConfirmEvent);
            _eventAggregator.GetEvent<PointLoadedCloudEvent>().Subscribe(OnLoadPointCloudEvent);
            _eventAggregator.GetEvent<ClosedEvent>().Subscribe(OnClosedEvent);
            _eventAggregator.GetEvent<GraphicObjCreatedEvent>().Subscribe(OnGraphicObjCreationEvent);
        }
        private void ConfigTools()
        {

        }
        private void OnUpperView()
        {
            _viewerProxy.UpperView();
        }
        private void OnFrontView()
        {
            _viewerProxy.FrontView();
        }
        private void OnBottomView()
        {
            _viewerProxy.BottomView();
        }
        private void OnBackView()
        {
            _viewerProxy.BackView();
        }
        private void OnLeftView()
        {
            _viewerProxy.LeftView();
        }
        private void OnRightView()
        {
            _viewerProxy.RightView();
        }
        private void OnZoomOut()
        {
            _viewerProxy.ZoomOut();
        }
        private void OnZoomIn()
        {
            _viewerProxy.ZoomIn();
        }
        private void OnPointSizePlus()
        {
            // The new size comes from the counter, and the proxy is told the resulting value, not
            // a step size.
            _viewerProxy.IncrementPointSize(_pointSize.Increment());
        }
        private void OnPointSizeMinus()
        {
            _viewerProxy.DecrementPointSize(_pointSize.Decrement());
        }
        private void OnPerspectiveView()
        {
            _viewerProxy.SetPerspectiveView();
        }
        private void OnOrthogonalView()
        {
            _viewerProxy.SetOrthogonalView();
        }
        private void OnHome()
        {
            // Each tool switch first calls ResetTools on the proxy, then selects the tool in the
            // interactive tools config, then publishes an event that shows or hides the tool
            // drawing controls. Home hides them entirely.
            _viewerProxy.ResetTools();
            _interactiveToolsConfig.SetHomeTool();
            _eventAggregator.Publish(new HideToolDrawingEvent());
        }
        private void OnSelector()
        {
            _viewerProxy.ResetTools();
            _interactiveToolsConfig.SetSelectorTool();

            // The selector shows the drawing panel with its tool commands hidden.
            _eventAggregator.Publish(new ShowToolDrawingEvent() { Configuration = new ToolDrawingConfiguration() { HideToolCommands = true } });
        }
        private void OnLine()
        {
            _viewerProxy.ResetTools();
            _interactiveToolsConfig.SetLineTool();
            // The line tool disables the confirm and remove-last-node commands. The polyline tool
            // below uses a default configuration instead.
            _eventAggregator.Publish(new ShowToolDrawingEvent() { Configuration = new ToolDrawingConfiguration() { EnableToolConfirmCommand = false, EnableToolRemoveLastNodeCommand = false } });
        }
        private void OnPolyline()
        {
            _viewerProxy.ResetTools();
            _interactiveToolsConfig.SetPolylineTool();
            _eventAggregator.Publish(new ShowToolDrawingEvent() { Configuration = new ToolDrawingConfiguration() });
        }
        private void OnDeleteSelection()
        {
            _viewerProxy.DeleteSelection();
        }
        private void OnLoadPointCloudEvent(PointLoadedCloudEvent e)
        {
            // After a load, the perspective flag is set, which clears the orthogonal one, and the
            // home tool is chosen in the config. Setting IsHomeToolActive also clears any other
            // tool flag.
            IsPerspectiveViewActive = true;
            _interactiveToolsConfig.SetHomeTool();
            IsHomeToolActive = true;
        }
        private void OnPlyDataEvent(PlyDataEvent plyData)
        {
            // The stored values are used later for coordinate display (FromNormalization) and for
            // both save handlers.
            _cloudVertexShift = plyData.VertextShift;
            _refSys = plyData.RefSys;
            _geoIdCode = plyData.GeoIdCode;
        }
        private void OnGraphicObjCreationEvent(GraphicObjCreatedEvent e)
        {
            ResetInfosText();
        }
        private void OnToolCanceledOperationEvent(ToolCanceledOperationEvent e)
        {
            ResetInfosText();
        }
        private void OnViewerCoordinateChangedEvent(ViewerCoordinateChangedEvent e)
        {
            // The world coordinate arrives in shifted space and is moved back before it is
            // formatted.
            CurrentCoordinateInfoText = FormatPoint(FromNormalization(e.WorldCoordinate));
        }
        private void OnViewerAddVertexEvent(ViewerAddedVertexEvent e)
        {
            // Added and removed events both pass the tool's full vertex list, so all three texts
            // are rebuilt from scratch each time rather than updated incrementally.
            SetInfosText(e.Vertexes);
        }
        private void OnViewerRemoveVertexEvent(ViewerRemovedVertexEvent e)
        {
            SetInfosText(e.Vertexes);
        }
        private void OnSaveFileEvent(SaveFileEvent e)
        {
            // Save writes to the proxy's current target, while Save As passes the event's file
            // name. Both read the shift components directly from _cloudVertexShift.
            _viewerProxy.SaveFile(_cloudVertexShift.XVertexShift, _cloudVertexShift.YVertexShift, _cloudVertexShift.ZVertexShift, _refSys, _geoIdCode);
        }
        private void OnSaveFileAsEvent(SaveFileAsEvent e)
        {
            _viewerProxy.SaveFile(e.Filename, _cloudVertexShift.XVertexShift, _cloudVertexShift.YVertexShift, _cloudVertexShift.ZVertexShift, _refSys, _geoIdCode);
        }
        private void OnCloseCloudEvent(CloseCloudEvent e)
        {
            // Closing a cloud clears state and hides the tool drawing controls. Closing the
            // application (OnClosedEvent) clears state and disposes the proxy instead.
            Reset();
            _eventAggregator.Publish(new HideToolDrawingEvent());
        }
        private void OnClosedEvent(ClosedEvent e)
        {
            // Reset calls _viewerProxy.Reset, so it has to run before Dispose.
            Reset();
            _viewerProxy.Dispose();
        }
        private void OnToolConfirmEvent(ToolConfirmOperationEvent e)
        {
            _viewerProxy.ToolConfirm();
        }
        private void OnToolRemoveLastNodeEvent(ToolRemoveLastNodeEvent e)
        {
            _viewerProxy.ToolRemoveLastNode();
        }
        private void OnToolAbortEvent(ToolCancelOperationEvent e)
        {
            _viewerProxy.ToolAbort();
        }
        private void Reset()
        {
            _viewerProxy.Reset();
            _cloudVertexShift = null;
            _pointSize.Reset();
            // Each flag is set to false, so no exclusivity branch runs. PropertyChanged is still
            // raised once for each of the six flags.
            ResetCommanUI();
        }
        private void ResetCommanUI()
        {
            IsHomeToolActive = false;
            IsSimpleSelectionToolActive = false;
            IsLineToolActive = false;
            IsPolylineToolActive = false;
            IsOrthogonalViewActive = false;
            IsPerspectiveViewActive = false;
        }
        private void SetInfosText(Point3[] vertexes)
        {
            SetCurrentCoordinateInfoText(vertexes);
            SetLastSegmentLenghtInfoText(vertexes);
            SetPolylineLenghtInfoText(vertexes);
        }

        private void SetCurrentCoordinateInfoText(Point3[] vertexes)
        {
            // The last vertex is shown with the shift added back. An empty array gives empty text;
            // for example, removing the only vertex blanks the coordinate.
            CurrentCoordinateInfoText = vertexes.Length > 0 ? FormatPoint(FromNormalization(vertexes.Last())) : string.Empty;
        }

        private void SetLastSegmentLenghtInfoText(Point3[] vertexes)
        {
            // Uses the last two entries. With three vertices, the text shows the distance from
            // index 1 to index 2. With zero or one vertex, the text is empty. The distance is
            // taken on the vertices as received, without FromNormalization.
            LastSegmentLenghtInfoText = vertexes.Length > 1 ? FormatLenght(vertexes[vertexes.Length - 2].Distance(vertexes[vertexes.Length - 1])) : string.Empty;
        }

        private void SetPolylineLenghtInfoText(Point3[] vertexes)
        {
            // The total length is computed by Point3.CalcolateLenght over the whole array and is
            // shown only from two vertices upward.
            PolyLineLenghtInfoText = vertexes.Length > 1 ? FormatTotalLenght(Point3.CalcolateLenght(vertexes)) : string.Empty;
        }
        private void ResetInfosText()
        {
            CurrentCoordinateInfoText = string.Empty;
            LastSegmentLenghtInfoText = string.Empty;
            PolyLineLenghtInfoText = string.Empty;
        }
        private Point3 FromNormalization(Point3 point)
        {
            // Each shift component is cast to float before being added. For example, with a shift
            // of (1000, 2000, 0), the point (1.5, 2, 3) becomes (1001.5, 2002, 3). With no shift,
            // the point is returned unchanged.
            return _cloudVertexShift != null ? new Point3(point.X + (float)_cloudVertexShift.XVertexShift, point.Y + (float)_cloudVertexShift.YVertexShift, point.Z + (float)_cloudVertexShift.ZVertexShift) : point;
        }

        private string FormatPoint(Point3 point)
        {
            // Produces "X,Y,Z[m]:" followed by the three components, each formatted by
            // DoubleToMetersTextFormatter and separated by two spaces.
            return $"X,Y,Z[m]: {DoubleToMetersTextFormatter.Format(point.X)}  {DoubleToMetersTextFormatter.Format(point.Y)}  {DoubleToMetersTextFormatter.Format(point.Z)}";
        }

        private string FormatLenght(double lenght)
        {
            // The label comes from the resource service under the key "LastSegmentLenghtText", and
            // the total length below uses "LenghtText". The unit suffix "[m]" is fixed and not
            // localized.
            return $"{_resourceService.GetString("LastSegmentLenghtText")} {DoubleToMetersTextFormatter.Format(lenght)}[m]";
        }
        private string FormatTotalLenght(double lenght)
        {
            return $"{_resourceService.GetString("LenghtText")} {DoubleToMetersTextFormatter.Format(lenght)}[m]";
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Every caller passes nameof explicitly, so CallerMemberName is never used. The
            // null-conditional call skips raising the event when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
