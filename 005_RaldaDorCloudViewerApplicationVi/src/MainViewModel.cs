/*
 * Drives the main window's cloud and shape workflow. OpenFile reads a PLY file's shift metadata,
 * loads its points through IViewerProxy and stores one CloudVertexShift that every later cloud
 * must match exactly. Shapes arrive two ways: GraphicObjCreatedEvent from the viewer, and create,
 * modify, delete and extraction messages from the host once BindToInputChannel is called. Both
 * paths end in GraphicObjs and the log, with ToViewerPoint and ToRealVertex converting at the
 * boundary. Every subscription goes into _subscriptions and is released by Dispose.
 */
using RaldaDor.CloudViewerAggregator.Dtos;
using RaldaDor.CloudViewerAggregator.Entities;
using RaldaDor.CloudViewerAggregator.Interfaces;
using RaldaDor.ClouldViewerDomain.Entities;
using RaldaDor.ClouldViewerDomain.Interfaces;
using RaldaDor.CloudViewerApplication.Events;
using RaldaDor.CloudViewerApplication.Interfaces;
using RaldaDor.CloudViewerApplication.Utilities;
using RaldaDor.Ply.Interfaces;
using Reactive.EventAggregator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Unity;

namespace RaldaDor.CloudViewerApplication.ViewModels
{
    /// <summary>
    /// View model of the main window: opens, saves and closes the cloud, keeps the lists of clouds
    /// and graphic objects, and exchanges shapes with the host program through the channels, in
    /// real coordinates (the viewer works on coordinates less the cloud's shift).
    /// </summary>
    public class MainViewModel : IInputChannelBindable, IDisposable
    {
        /// <summary>
        /// Only .ply files are offered, in both the open and the save dialog.
        /// </summary>
        private const string k_ply_filter = "PLY (*.ply)|*.ply";

        private readonly IUnityContainer _container;
        private readonly IViewerProxy _viewerProxy;
        private readonly EventAggregator _eventAggregator;
        private readonly ILogger _logger;
        private readonly IResourceService _resourceService;
        private readonly IPlyFacade _plyFacade;
        private readonly IDomainIdentifiersService _domainIdentifiersService;
        private readonly IOutputChannel _outputChannel;
        /// <summary>
        /// Holds the aggregator and channel subscriptions; Dispose releases each one and then
        /// empties the list.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Null until the first cloud loads and again after CloseCloud; while it is set, every new
        /// file must carry exactly this shift.
        /// </summary>
        private CloudVertexShift _cloudVertexShift;
        /// <summary>
        /// Backing field; CloseCloud and RemoveGraphicObj clear it directly, bypassing the setter,
        /// so they make no unselect call to the viewer.
        /// </summary>
        private GraphicObj _selectedGraphicObj;

        public ObservableCollection<GraphicObj> GraphicObjs { get; } = new ObservableCollection<GraphicObj>();
        public ObservableCollection<PointCloud> PointClouds { get; } = new ObservableCollection<PointCloud>();

        /// <summary>
        /// Selecting an object selects it in the viewer and scrolls the log to its entry.
        /// </summary>
        public GraphicObj SelectedGraphicObj
        {
            get => _selectedGraphicObj;
            set
            {
                // The previous object is unselected first, so at most one is selected at a time.
                // Assigning the same object again unselects it, reselects it and republishes its
                // log text.
                if (_selectedGraphicObj != null)
                    _viewerProxy.UnselectGraphicObjs(new List<int> { _selectedGraphicObj.Id });
                _selectedGraphicObj = value;
                // Null clears the selection without publishing anything.
                if (value == null)
                    return;
                _viewerProxy.SelectGraphicObjs(new List<int> { value.Id });
                _eventAggregator.Publish(new SelectLogTextEvent { TextToSelect = LogText(value) });
            }
        }

        public RelayCommand OpenFileCommand { get; }
        public RelayCommand CloseCloudCommand { get; }
        public RelayCommand SaveFileCommand { get; }
        public RelayCommand SaveFileAsCommand { get; }
        public RelayCommand ExitCommand { get; }
        public RelayCommand HelpCommand { get; }
        public RelayCommand ClearLogCommand { get; }
        public RelayCommand RemoveGraphicObjCommand { get; }

        public MainViewModel(IUnityContainer container,
                             IViewerProxy viewerProxy,
                             EventAggregator eventAggregator,
                             ILogger logger,
                             IResourceService resourceService,
                             IPlyFacade plyFacade,
                             IDomainIdentifiersService domainIdentifiersService,
                             IOutputChannel outputChannel)
        {
            // Any null dependency throws ArgumentException without saying which one.
            if (container == null || viewerProxy == null || eventAggregator == null || logger == null ||
                resourceService == null || plyFacade == null || domainIdentifiersService == null || outputChannel == null)
                throw new ArgumentException();

            _container = container;
            _viewerProxy = viewerProxy;
            _eventAggregator = eventAggregator;
            _logger = logger;
            _resourceService = resourceService;
            _plyFacade = plyFacade;
            _domainIdentifiersService = domainIdentifiersService;
            _outputChannel = outputChannel;

            // A command parameter names the file; without one the user is asked.
            OpenFileCommand = new RelayCommand((p) => OpenFile(p as string ?? AskFilename(true, "OpenFileText")));
            // Close and both save commands are enabled only while at least one cloud is listed.
            CloseCloudCommand = new RelayCommand((_) => CloseCloud(), (_) => PointClouds.Any());
            SaveFileCommand = new RelayCommand((_) => _eventAggregator.Publish(new SaveFileEvent()), (_) => PointClouds.Any());
            SaveFileAsCommand = new RelayCommand((p) => SaveFileAs(p as string ?? AskFilename(false, "SaveFileAsText")), (_) => PointClouds.Any());
            ExitCommand = new RelayCommand((_) => _eventAggregator.Publish(new CloseEvent()));
            HelpCommand = new RelayCommand((_) => _eventAggregator.Publish(new HelpEvent()));
            ClearLogCommand = new RelayCommand((_) => _eventAggregator.Publish(new ClearLogTextEvent()));
            // A removal made by the user is reported to the host, unlike one the host requested.
            RemoveGraphicObjCommand = new RelayCommand((_) => RemoveGraphicObj(SelectedGraphicObj, true), (_) => SelectedGraphicObj != null);

            _subscriptions.Add(_eventAggregator.GetEvent<GraphicObjCreatedEvent>().Subscribe(OnGraphicObjCreatedEvent));
            // Answers the visibility query in place: the cloud counts as visible when at least one
            // is listed.
            _subscriptions.Add(_eventAggregator.GetEvent<QueryPointCloudIsVisible>().Subscribe(e => e.IsVisible = PointClouds.Any()));
        }

        /// <summary>
        /// Returns the chosen path, or null on cancel, which OpenFile and SaveFileAs treat as
        /// nothing to do.
        /// </summary>
        private string AskFilename(bool open, string titleName)
        {
            System.Windows.Forms.FileDialog dialog = open ? new System.Windows.Forms.OpenFileDialog() : new System.Windows.Forms.SaveFileDialog();
            using (dialog)
            {
                dialog.Filter = k_ply_filter;
                dialog.Title = _resourceService.GetString(titleName);
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.FileName : null;
            }
        }

        private void OpenFile(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                return;
            // Paths compare ignoring case, so A.PLY and a.ply count as the same file.
            if (PointClouds.Any(e => string.Equals(e.Filename, filename, StringComparison.OrdinalIgnoreCase)))
            {
                _logger.LogError($"File {filename} {_resourceService.GetString("AlreadyFileLoadedText")}");
                return;
            }

            double x = 0, y = 0, z = 0;
            string refSys = string.Empty, geoIdCode = string.Empty;
            try
            {
                // Metadata is read before any loading, so a file that fails here leaves the view
                // model unchanged.
                _plyFacade.GetMetadata(filename, ref x, ref y, ref z, ref refSys, ref geoIdCode);
            }
            catch (Exception ex)
            {
                _logger.LogError($"{_resourceService.GetString("ReadPlyErrorText")} {filename}: {ex.Message}");
                return;
            }

            // Every cloud shown together must share one shift, or their points would not match.
            if (_cloudVertexShift != null &&
                (_cloudVertexShift.XVertexShift != x || _cloudVertexShift.YVertexShift != y || _cloudVertexShift.ZVertexShift != z))
            {
                // This is reached when any shift differs as a double: with (100, 200, 0) loaded, a
                // file with (100, 200, 0.5) is refused and nothing loads.
                _logger.LogError($"File {filename} {_resourceService.GetString("PlyShiftNotTheSameErrorText")}");
                return;
            }

            // The new id names the cloud both in the viewer and in PointClouds.
            int id = _domainIdentifiersService.Generate();
            int numPoints;
            // The proxy logs UnableToReadTheFileText itself when the points cannot be read.
            using (_container.Resolve<IWaitCursor>())
            {
                // The wait cursor is disposed when the using block ends, including on this early
                // return.
                if (!_viewerProxy.LoadPly(filename, id, true, out numPoints))
                    return;
            }

            // The shift is stored only after a successful load, so a failed first load leaves it
            // null and the next file is free to set it.
            _cloudVertexShift = new CloudVertexShift { XVertexShift = x, YVertexShift = y, ZVertexShift = z };
            // Order: application subscribers hear of the shift and of the load, then the cloud is
            // listed, and then the host receives the same shift as a VertexShiftDto.
            _eventAggregator.Publish(new PlyDataEvent { VertextShift = _cloudVertexShift, RefSys = refSys, GeoIdCode = geoIdCode });
            _eventAggregator.Publish(new PointLoadedCloudEvent());
            PointClouds.Add(new PointCloud(id, filename, Path.GetFileName(filename), numPoints));
            _outputChannel.PublishPlyData(new VertexShiftDto { XVertextShift = x, YVertextShift = y, ZVertextShift = z });
        }

        /// <summary>
        /// A null or empty name from a cancelled dialog publishes nothing.
        /// </summary>
        private void SaveFileAs(string filename)
        {
            if (!string.IsNullOrEmpty(filename))
                _eventAggregator.Publish(new SaveFileAsEvent { Filename = filename });
        }

        /// <summary>
        /// Asks first; a cancelled query keeps the cloud and its objects.
        /// </summary>
        private void CloseCloud()
        {
            // Subscribers can set Cancel on this query object, which is read right after Publish.
            var query = new QueryClosingCloudEvent();
            _eventAggregator.Publish(query);
            if (query.Cancel)
                return;
            // Objects leave the lists only; no RemoveGraphicObj call is made per object, so
            // neither the viewer nor the host gets a delete from here.
            _eventAggregator.Publish(new CloseCloudEvent());
            _selectedGraphicObj = null;
            GraphicObjs.Clear();
            PointClouds.Clear();
            // Dropping the shift lets the next opened file bring any shift.
            _cloudVertexShift = null;
        }

        /// <summary>
        /// Vertexes from the viewer are in its shifted frame and reach the host converted back to
        /// real coordinates; the id is the event's own.
        /// </summary>
        private void OnGraphicObjCreatedEvent(GraphicObjCreatedEvent e)
        {
            var graphicObj = AddGraphicObj(e.Id, e.ObjectType, e.Vertexes, "CreationText");
            _outputChannel.PublishCreateMessage(new VertexesDto
            {
                Id = graphicObj.Id,
                Vertexes = e.Vertexes.Select(ToRealVertex).ToArray(),
                Color = new VertexesColor { R = GeometryColor.ToByte(e.Color.R), G = GeometryColor.ToByte(e.Color.G), B = GeometryColor.ToByte(e.Color.B) }
            });
        }

        /// <summary>
        /// For example, type Polyline with id 7 reads the resource key PolylineText and gives the
        /// name "that text 7". The length is computed on viewer points, and since the shift is a
        /// pure translation it equals the real length.
        /// </summary>
        private GraphicObj AddGraphicObj(int id, GraphicObj.GraphicObjType type, Point3[] vertexes, string actionName)
        {
            var name = $"{_resourceService.GetString(type + "Text")} {id}";
            var graphicObj = new GraphicObj(id, type, name, Point3.CalcolateLenght(vertexes));
            GraphicObjs.Add(graphicObj);
            _logger.LogInfo($"{_resourceService.GetString(actionName)} {LogText(graphicObj)}");
            return graphicObj;
        }

        /// <summary>
        /// Log entries and SelectLogTextEvent both use this text, so the selection search matches
        /// what was logged.
        /// </summary>
        private string LogText(GraphicObj graphicObj) => $"{_resourceService.GetString("IdText")} {graphicObj.Id} {graphicObj.Name}";

        private void RemoveGraphicObj(GraphicObj graphicObj, bool notifyHost)
        {
            // Null arrives when the host deletes an id that is not listed, and it is ignored.
            if (graphicObj == null)
                return;
            if (graphicObj == _selectedGraphicObj)
                _selectedGraphicObj = null;
            // Viewer first, then list, then log. The host is told only when notifyHost is true, so
            // a delete the host requested is not echoed back.
            _viewerProxy.RemoveGraphicObj(graphicObj.Id);
            GraphicObjs.Remove(graphicObj);
            _logger.LogInfo($"{_resourceService.GetString("DeletionText")} {LogText(graphicObj)}");
            if (notifyHost)
                _outputChannel.PublishDeleteMessage(new IdentifiersDto { Identifiers = new[] { new IdentifierDto { Id = graphicObj.Id } } });
        }

        public void BindToInputChannel(IInputChannel inputChannel)
        {
            // Each subscription is kept for Dispose, channel errors are logged and completion is
            // ignored; binding twice would handle every message twice.
            _subscriptions.Add(inputChannel.SubscribeToCreateMessage(e => OnHostCreate(e, GraphicObj.GraphicObjType.Polyline), OnChannelError, () => { }));
            _subscriptions.Add(inputChannel.SubscribeToCreateSectionMessage(e => OnHostCreate(e, GraphicObj.GraphicObjType.PlanimetricSection), OnChannelError, () => { }));
            _subscriptions.Add(inputChannel.SubscribeToModifyMessage(OnHostModify, OnChannelError, () => { }));
            _subscriptions.Add(inputChannel.SubscribeToDeleteMessage(OnHostDelete, OnChannelError, () => { }));
            _subscriptions.Add(inputChannel.SubscribeToExtractPointMessage(OnHostExtractPoints, OnChannelError, () => { }));
        }

        private void OnChannelError(Exception exception) => _logger.LogError(exception.Message);

        /// <summary>
        /// Host vertexes are real coordinates. They are shifted into the viewer frame, drawn under
        /// the host's id and listed with that same id, never one from the domain service.
        /// </summary>
        private void OnHostCreate(VertexesDto dto, GraphicObj.GraphicObjType type, string actionName = "CreationText")
        {
            var vertexes = dto.Vertexes.Select(ToViewerPoint).ToList();
            _viewerProxy.AddPolyline(dto.Id, vertexes, GeometryColor.FromBytes(dto.Color.R, dto.Color.G, dto.Color.B));
            AddGraphicObj(dto.Id, type, vertexes.ToArray(), actionName);
        }

        /// <summary>
        /// The shape is replaced in the viewer and in the list; it keeps its type.
        /// </summary>
        private void OnHostModify(VertexesDto dto)
        {
            // An unknown id is recreated as a Polyline, while a known one keeps its type. The
            // viewer removal runs either way before the shape is redrawn.
            var old = GraphicObjs.FirstOrDefault(e => e.Id == dto.Id);
            var type = old?.Type ?? GraphicObj.GraphicObjType.Polyline;
            if (old != null)
                GraphicObjs.Remove(old);
            _viewerProxy.RemoveGraphicObj(dto.Id);
            OnHostCreate(dto, type, "ModificationText");
        }

        private void OnHostDelete(IdentifiersDto dto)
        {
            // Null Identifiers means no work; unknown ids yield null, which RemoveGraphicObj
            // ignores.
            foreach (var identifier in dto.Identifiers ?? new IdentifierDto[0])
                RemoveGraphicObj(GraphicObjs.FirstOrDefault(e => e.Id == identifier.Id), false);
        }

        private void OnHostExtractPoints(ExtractedPointsDto dto)
        {
            // The axis is shifted into the viewer frame for extraction. The reply echoes the
            // request's real axis and width, and the found points are cast to float and shifted
            // back.
            var points = _viewerProxy.ExtractPoints(dto.Axis.Select(ToViewerPoint).ToList(), dto.Width);
            _outputChannel.PublishExtractPoints(new ExtractedPointsDto
            {
                Axis = dto.Axis,
                Width = dto.Width,
                ExtractedPoints = points.Select(e => ToRealVertex(new Point3((float)e.X, (float)e.Y, (float)e.Z))).ToArray()
            });
        }

        /// <summary>
        /// For example, shift X 500000 and real X 500012.5 give viewer X 12.5. Subtracting in
        /// double before the float cast narrows only the small remainder. With no cloud loaded, a
        /// default CloudVertexShift is used.
        /// </summary>
        private Point3 ToViewerPoint(Vertex vertex)
        {
            var shift = _cloudVertexShift ?? new CloudVertexShift();
            return new Point3((float)(vertex.X - shift.XVertexShift), (float)(vertex.Y - shift.YVertexShift), (float)(vertex.Z - shift.ZVertexShift));
        }

        /// <summary>
        /// This is the inverse of ToViewerPoint: float coordinates widen to double and the shift is
        /// added back, so 12.5 returns to 500012.5.
        /// </summary>
        private Vertex ToRealVertex(Point3 point)
        {
            var shift = _cloudVertexShift ?? new CloudVertexShift();
            return new Vertex { X = point.X + shift.XVertexShift, Y = point.Y + shift.YVertexShift, Z = point.Z + shift.ZVertexShift };
        }

        public void Dispose()
        {
            // Clearing after disposal makes a second Dispose do nothing; the viewer proxy is not
            // disposed here.
            _subscriptions.ForEach(e => e.Dispose());
            _subscriptions.Clear();
        }
    }
}
