/*
 * Hosts an OpenTK GL control around a native point-cloud viewer and routes Windows Forms input,
 * drawing requests and file operations to it. Mouse, key and wheel events go first to the
 * interactive tools. When a tool declines the event, or the input is reserved, it falls through to
 * the native viewer's camera handlers. Calls that change the view or the content end with
 * Invalidate, so Paint renders again. Key input and Reset need the control's Load handler to
 * succeed first, and mouse handling needs a loaded cloud; tools draw through this class's
 * IGraphics members and report through IToolNotify, which republishes their callbacks as
 * aggregator events.
 */
using RaldaDor.CloudViewerApplication.Events;
using RaldaDor.CloudViewerApplication.Interfaces;
using RaldaDor.CloudViewerAggregator.Entities;
using RaldaDor.ClouldViewerDomain.Entities;
using RaldaDor.ClouldViewerDomain.Interfaces;
using RaldaDor.CloudViewerUI.Interfaces;
using RaldaDor.CloudViewerUI.Properties;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using Reactive.EventAggregator;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using xptools.NET;
using PointCloud = xptools.NET.PointCloud;

namespace RaldaDor.CloudViewerUI.Proxies
{
    public class ViewerProxy : IViewerConnection, IViewerProxy, IGraphics, IToolNotify
    {

        #region Members

        private const string k_gl_control_name = "glControl";
        /// <summary>
        /// Magnitude that ZoomIn and ZoomOut pass to OnFOVChanged, with the signs swapped between
        /// the two.
        /// </summary>
        private const double k_zoom_delta = 1;
        private readonly GLControl _glControl;
        /// <summary>
        /// Colour for lines and polylines registered as objects: green (0,1,0) on a 0–1 scale.
        /// </summary>
        private readonly GeometryColor _geometryColor;
        /// <summary>
        /// White (1,1,1), used for the transient polyline that DrawPolyline draws without
        /// registering it.
        /// </summary>
        private readonly GeometryColor _geometryColorTemp;
        private readonly IInteractiveTools _interactiveTools;
        private readonly IDomainIdentifiersService _domainIdentifiersService;
        private readonly EventAggregator _eventAggregator;
        private readonly ILogger _logger;
        private readonly IStatusOutput _statusOutput;
        private Viewer _viewer;
        /// <summary>
        /// Last cloud read by LoadPointCloud. SaveFile writes it back, and CleanObjects and Dispose
        /// release it.
        /// </summary>
        private PointCloud _pointCloud;
        /// <summary>
        /// True after a successful load and false after CleanObjects. While it is false, the mouse
        /// and wheel handlers do nothing.
        /// </summary>
        private bool _hasContent;
        private bool _isLoaded;
        /// <summary>
        /// Set by DeleteSelection and cleared only by a SaveFile call that actually writes.
        /// </summary>
        private bool _isModified;
        /// <summary>
        /// Name of the last file loaded or saved. It is the target of the SaveFile overload that
        /// takes no file name.
        /// </summary>
        private string _filename = string.Empty;

        #endregion

        #region Properties

        public Control Control => _glControl;
        public bool HasContent => _hasContent;
        public bool IsLoaded => _isLoaded;
        public bool IsModified => _isModified;

        #endregion

        #region Cursor Properties

        private Cursor DefaultCursor => Cursors.Arrow;

        #endregion

        #region Constructors

        public ViewerProxy(IInteractiveTools interactiveTools, IDomainIdentifiersService domainIdentifiersService, EventAggregator eventAggregator, ILogger logger, IStatusOutput statusOutput)
        {
            // Any null dependency stops construction with ArgumentException, so the handlers below
            // use the fields without null checks.
            if (interactiveTools == null || eventAggregator == null || logger == null || statusOutput == null || domainIdentifiersService == null)
            {
                throw new ArgumentException();
            }
            _interactiveTools = interactiveTools;
            _domainIdentifiersService = domainIdentifiersService;
            _eventAggregator = eventAggregator;
            _logger = logger;
            _statusOutput = statusOutput;
            // The native viewer is created here but only initialised in OnGLControlLoad, once a GL
            // context exists.
            _viewer = new Viewer();
            _glControl = new GLControl();
            _geometryColor = new GeometryColor
            {
                R = 0,
                G = 1,
                B = 0
            };
            _geometryColorTemp = new GeometryColor
            {
                R = 1,
                G = 1,
                B = 1
            };
            // Handlers are attached last, after every field they read has been assigned.
            ConfigureGLControl();
        }

        #endregion

        #region Configurar GlControl

        private void ConfigureGLControl()
        {
            _glControl.Name = k_gl_control_name;
            _glControl.BackColor = Color.DarkGray;
            _glControl.Dock = DockStyle.Fill;
            _glControl.VSync = false;
            _glControl.Location = new Point(0, 0);
            // With Dock set to Fill, the parent layout decides the real size; this size only holds
            // until layout runs.
            _glControl.Size = new Size(678, 394);
            _glControl.TabIndex = 10;

            _glControl.Paint += OnGLControlPaint;
            _glControl.Load += OnGLControlLoad;
            _glControl.Resize += OnGlControlResize;
            _glControl.KeyUp += OnGLControlKeyUp;
            _glControl.MouseDown += OnGLControlMouseDown;
            _glControl.MouseMove += OnGLControlMouseMove;
            _glControl.MouseUp += OnGLControlMouseUp;
            _glControl.MouseWheel += OnGLControlMouseWheel;
        }

        #endregion

        #region Eventos do GLControl

        /// <summary>
        /// Renders the native scene and presents it with SwapBuffers, then lets the active tool
        /// draw through this class's IGraphics members. Methods that change the view or content
        /// call Invalidate to get here.
        /// </summary>
        private void OnGLControlPaint(object sender, PaintEventArgs e)
        {
            _viewer.Render();
            _glControl.SwapBuffers();
            _interactiveTools.Draw(this);
        }

        /// <summary>
        /// Init needs the GL context to be current, which is why MakeCurrent comes first. _isLoaded
        /// is set only on success, and key input and Reset depend on it.
        /// </summary>
        private void OnGLControlLoad(object sender, EventArgs e)
        {
            _glControl.MakeCurrent();
            var error = _viewer.Init(_glControl.Width, _glControl.Height);
            if (error == (int)Errors.OK)
            {
                _isLoaded = true;
                _statusOutput.WriteToSystemInfo("OpenGL version: " + GL.GetString(StringName.Version) + " on " + GL.GetString(StringName.Renderer));
                return;
            }
            _logger.LogError(Resources.ViewerInitializationErrorText, LogIndent.DONT_INDENT_MESSAGE);
        }

        /// <summary>
        /// The viewer is told the new pixel size before the repaint request, so the next Render
        /// uses matching dimensions.
        /// </summary>
        private void OnGlControlResize(object sender, EventArgs e)
        {
            _viewer.Resize(_glControl.Width, _glControl.Height);
            _glControl.Invalidate();
        }

        /// <summary>
        /// Reads the file into a new cloud and registers it with the viewer under the given id. If
        /// the read fails, numPoints stays 0, false is returned and _hasContent keeps its value,
        /// while _pointCloud becomes null. On success the cloud is shown only when show is true,
        /// mouse input is enabled and the name is remembered for SaveFile.
        /// </summary>
        private bool LoadPointCloud(string filename, int id, bool show, out int numPoints)
        {
            numPoints = 0;
            _pointCloud = PointCloud.Read(filename);
            if (_pointCloud == null)
            {
                _logger.LogError($"File {filename} {Resources.UnableToReadTheFileText}", LogIndent.DONT_INDENT_MESSAGE);
                return false;
            }
            numPoints = _pointCloud.PointsCount();
            _viewer.AddPointCloud(_pointCloud, id);
            if (show)
            {
                ShowObject(id);
            }
            _hasContent = true;
            _logger.LogInfo($"File {filename} {Resources.LoadedText}", LogIndent.DONT_INDENT_MESSAGE);
            _filename = filename;
            return true;
        }

        /// <summary>
        /// Tools return a null cursor when they do not choose one, and that falls back to the
        /// arrow.
        /// </summary>
        private Cursor GetCurrentCursor(Cursor cursor)
            => cursor == null ? DefaultCursor : cursor;

        /// <summary>
        /// Key releases reach the tools only after GL initialisation has succeeded.
        /// </summary>
        private void OnGLControlKeyUp(object sender, KeyEventArgs e)
        {
            if (_isLoaded)
            {
                _interactiveTools.OnKeyUp(sender, e, this, this);
            }
        }

        /// <summary>
        /// The tools get the press first unless it is reserved. A press that falls through starts a
        /// viewer drag, except when Shift is held. With Shift, only the release acts, setting the
        /// rotation centre in OnGLControlMouseUp.
        /// </summary>
        private void OnGLControlMouseDown(object sender, MouseEventArgs e)
        {
            Cursor cursor = null;
            if (_hasContent && QueryPointCloudIsVisible())
            {
                if (IsMessageReserved(e) || !_interactiveTools.OnMouseDown(sender, e, this, this, out cursor))
                {
                    if (System.Windows.Input.Keyboard.Modifiers != System.Windows.Input.ModifierKeys.Shift)
                    {
                        _viewer.OnMousePressed(ToViewerMouseButton(e), e.X, e.Y);
                    }
                    _glControl.Invalidate();
                }
            }
            _glControl.Cursor = GetCurrentCursor(cursor);
        }

        /// <summary>
        /// Moving over the control takes keyboard focus, so key and wheel events reach it without a
        /// click.
        /// </summary>
        private void OnGLControlMouseMove(object sender, MouseEventArgs e)
        {
            Cursor cursor = null;
            if (!_glControl.Focused)
            {
                _glControl.Focus();
            }
            if (_hasContent)
            {
                // A left-button drag always goes to the viewer, and the short-circuit means the
                // tools never see that move. Other moves reach the viewer only when they are
                // reserved or a tool declines them. Unlike press and release, this handler does
                // not check cloud visibility.
                if (IsMessageReserved(e) || e.Button == MouseButtons.Left || !_interactiveTools.OnMouseMove(sender, e, this, this, out cursor))
                {
                    _viewer.OnMouseMoved(e.X, e.Y);
                    _glControl.Invalidate();
                }
            }
            _glControl.Cursor = GetCurrentCursor(cursor);
        }

        /// <summary>
        /// Shift plus release sets the rotation centre at the cursor. Otherwise the release ends
        /// the drag begun in OnGLControlMouseDown, using the same button mapping.
        /// </summary>
        private void OnGLControlMouseUp(object sender, MouseEventArgs e)
        {
            Cursor cursor = null;
            if (_hasContent && QueryPointCloudIsVisible())
            {
                if (IsMessageReserved(e) || !_interactiveTools.OnMouseUp(sender, e, this, this, out cursor))
                {
                    if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                    {
                        _viewer.OnRotationCenterChanged(e.X, e.Y);
                    }
                    else
                    {
                        _viewer.OnMouseReleased(ToViewerMouseButton(e), e.X, e.Y);
                    }
                    _glControl.Invalidate();
                }
            }
            _glControl.Cursor = GetCurrentCursor(cursor);
        }

        /// <summary>
        /// The wheel is offered to the tools even when Control or Shift is held, because
        /// IsMessageReserved is not consulted here.
        /// </summary>
        private void OnGLControlMouseWheel(object sender, MouseEventArgs e)
        {
            if (_hasContent && QueryPointCloudIsVisible())
            {
                if (!_interactiveTools.OnMouseWheel(sender, e, this, this))
                {
                    // Modifiers are matched exactly, so Alt+Control together falls to the default
                    // field-of-view branch.
                    switch (System.Windows.Input.Keyboard.Modifiers)
                    {
                        case System.Windows.Input.ModifierKeys.Alt:
                        {
                            // Each wheel event changes the point size by 1 in the direction of the
                            // delta, whatever its size.
                            if (e.Delta > 0)
                            {
                                _viewer.OnPointSizeChanged(1);
                            }
                            else
                            {
                                _viewer.OnPointSizeChanged(-1);
                            }
                            break;
                        }
                        case System.Windows.Input.ModifierKeys.Control:
                        {
                            // Each wheel event changes the view size by 0.5 either way,
                            // independent of the delta's magnitude.
                            if (e.Delta > 0)
                            {
                                _viewer.OnViewSizeChanged(0.5f);
                            }
                            else
                            {
                                _viewer.OnViewSizeChanged(-0.5f);
                            }
                            break;
                        }
                        default:
                        {
                            // This is integer division. A delta of 120 becomes 1 for both
                            // arguments, -240 becomes -2, and any delta from -99 to 99 becomes 0.
                            _viewer.OnFOVChanged(e.Delta / 100, e.Delta / 100);
                            break;
                        }
                    }
                    _glControl.Invalidate();
                }
            }
        }

        /// <summary>
        /// Right and middle buttons, or exactly Control or exactly Shift held, belong to the
        /// viewer's camera handling and skip the tools. Because the modifier test is an equality,
        /// Control and Shift held together is not reserved.
        /// </summary>
        private bool IsMessageReserved(MouseEventArgs e)
            => e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle
                || System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control
                || System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift;

        private void NotifyCoordinateChanged(Point3 worldCoordinate)
        {
            _eventAggregator.Publish(new ViewerCoordinateChangedEvent
            {
                WorldCoordinate = worldCoordinate
            });
        }

        /// <summary>
        /// Buttons without a mapping, including None and the extra side buttons, are treated as
        /// left.
        /// </summary>
        private int ToViewerMouseButton(MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    return (int)xptools.NET.Buttons.LeftButton;
                case MouseButtons.Right:
                    return (int)xptools.NET.Buttons.RightBotton;
                case MouseButtons.Middle:
                    return (int)xptools.NET.Buttons.MiddleButton;
                default:
                    return (int)xptools.NET.Buttons.LeftButton;
            }
        }

        #endregion

        #region Private methods

        private double DegreeToRadians(double angle) => Math.PI / 180.0 * angle;

        /// <summary>
        /// Builds a rotation of angle degrees about the axis (x,y,z) as quaternion parts: the
        /// vector is axis·sin(θ/2) and the scalar is cos(θ/2). For FrontView, -90 about (1,0,0)
        /// gives (-0.7071, 0, 0) and 0.7071. The result is a unit quaternion only when the axis has
        /// unit length.
        /// </summary>
        private void Rotate(double x, double y, double z, double angle, bool invalidate = true)
        {
            _viewer.SetPlanView(new Vec3f((float)(x * Math.Sin(DegreeToRadians(angle) / 2)),
                (float)(y * Math.Sin(DegreeToRadians(angle) / 2)),
                (float)(z * Math.Sin(DegreeToRadians(angle) / 2))),
                (float)Math.Cos(DegreeToRadians(angle) / 2));
            // When invalidate is false, the caller must trigger the repaint itself.
            if (invalidate)
            {
                _glControl.Invalidate();
            }
        }

        /// <summary>
        /// Asks other components through the aggregator. The query object is published, then
        /// IsVisible is read back from that same object, so the answer is whatever a subscriber set
        /// during Publish.
        /// </summary>
        private bool QueryPointCloudIsVisible()
        {
            var query = new QueryPointCloudIsVisible();
            _eventAggregator.Publish(query);
            return query.IsVisible;
        }

        /// <summary>
        /// The native buffer holds pointCount pointers, one per point. Each pointer is wrapped in a
        /// Vec3f and copied into a managed Vertex. The stride is the pointer size, so in a 64-bit
        /// process three points are read at offsets 0, 8 and 16. A count of 0 yields an empty
        /// array.
        /// </summary>
        private RaldaDor.CloudViewerAggregator.Entities.Vertex[] MarshalPoints(IntPtr pointBufferPtr, int pointCount)
        {
            var vertices = new RaldaDor.CloudViewerAggregator.Entities.Vertex[pointCount];
            var buffer = pointBufferPtr;
            for (var i = 0; i < pointCount; i++)
            {
                var pBuff = Marshal.ReadIntPtr(buffer);
                var vec3 = new Vec3f(pBuff);
                vertices[i] = new RaldaDor.CloudViewerAggregator.Entities.Vertex
                {
                    X = vec3.X,
                    Y = vec3.Y,
                    Z = vec3.Z
                };
                buffer += Marshal.SizeOf(pBuff);
            }
            return vertices;
        }
        #endregion

        #region Interfaces

        #region IViewerConnection

        public bool LoadPly(string filename, int id, bool show, out int numPoints)
            => LoadPointCloud(filename, id, show, out numPoints);

        public void ShowObject(int id)
        {
            _viewer.ShowObject(id);
            _glControl.Invalidate();
        }

        public void HideObject(int id)
        {
            _viewer.HideObject(id);
            _glControl.Invalidate();
        }

        public void UpperView()
        {
            // A zero vector with scalar 1 is the identity rotation, the same values that Rotate
            // produces for an angle of 0.
            _viewer.SetPlanView(new Vec3f(0, 0, 0), 1f);
            _glControl.Invalidate();
        }

        public void FrontView() => RotateHAxis(-90);

        /// <summary>
        /// -180 about x gives the vector (-1,0,0) and a scalar of about 0.
        /// </summary>
        public void BottomView() => RotateHAxis(-180);

        /// <summary>
        /// Builds two half-angle rotations and passes them to SetView separately. -90 about x gives
        /// (-0.7071,0,0) and 0.7071, and -180 about y gives (0,-1,0) and a scalar of about 0.
        /// </summary>
        public void BackView()
        {
            var angleX = -90;
            var angleY = -180;
            _viewer.SetView(new Vec3f((float)(1 * Math.Sin(DegreeToRadians(angleX) / 2)), (float)(0 * Math.Sin(DegreeToRadians(angleX) / 2)), (float)(0 * Math.Sin(DegreeToRadians(angleX) / 2))),
                new Vec3f((float)(0 * Math.Sin(DegreeToRadians(angleY) / 2)), (float)(1 * Math.Sin(DegreeToRadians(angleY) / 2)), (float)(0 * Math.Sin(DegreeToRadians(angleY) / 2))), (float)Math.Cos(DegreeToRadians(angleX) / 2), (float)Math.Cos(DegreeToRadians(angleY) / 2));
            _glControl.Invalidate();
        }

        /// <summary>
        /// Left and right views are +90 and -90 about the y axis.
        /// </summary>
        public void LeftView() => RotateVAxis(90);

        public void RightView() => RotateVAxis(-90);

        /// <summary>
        /// ZoomIn passes (1, -1) and ZoomOut passes (-1, 1): the magnitude is the same and both
        /// signs are reversed.
        /// </summary>
        public void ZoomIn()
        {
            _viewer.OnFOVChanged(k_zoom_delta, -k_zoom_delta);
            _glControl.Invalidate();
        }

        public void ZoomOut()
        {
            _viewer.OnFOVChanged(-k_zoom_delta, k_zoom_delta);
            _glControl.Invalidate();
        }

        public void IncrementPointSize(int value)
        {
            _viewer.OnPointSizeChanged(value);
            _glControl.Invalidate();
        }

        /// <summary>
        /// The value is negated here, so callers pass a positive amount for a decrease.
        /// </summary>
        public void DecrementPointSize(int value)
        {
            _viewer.OnPointSizeChanged(-value);
            _glControl.Invalidate();
        }

        public void SetPerspectiveView()
        {
            // SetViewMode(false) selects perspective and SetViewMode(true) selects orthogonal.
            _viewer.SetViewMode(false);
            _glControl.Invalidate();
        }

        public void SetOrthogonalView()
        {
            _viewer.SetViewMode(true);
            _glControl.Invalidate();
        }

        /// <summary>
        /// Does nothing before GL initialisation has succeeded. Tools are reset first, then all
        /// objects and the cloud are cleared, and finally the camera returns to the top view.
        /// </summary>
        public void Reset()
        {
            if (!_isLoaded)
            {
                return;
            }
            ResetTools();
            CleanObjects();
            ResetToInitView();
        }

        public void ResetToInitView() => UpperView();

        #endregion

        #region IGraphics

        public void RotateHAxis(double angle)
          => Rotate(1, 0, 0, angle);

        public void RotateVAxis(double angle)
            => Rotate(0, 1, 0, angle);

        /// <summary>
        /// Unlike AddLine, this creates no id and publishes nothing. The segment goes straight to
        /// the viewer's draw call with fixed colour values.
        /// </summary>
        public void DrawLine(Point3 point1, Point3 point2, bool enablexor)
         => _viewer.Drawline2(
             new Vec3d(point1.X, point1.Y, point1.Z),
             new Vec3d(point2.X, point2.Y, point2.Z),
             1, 1, 1, 1,false);

        /// <summary>
        /// Draws a polyline in the white temporary colour, with no id and no event.
        /// </summary>
        public void DrawPolyline(List<Point3> vertexes, bool enablexor)
        {
            var line = new Line(_geometryColorTemp.R, _geometryColorTemp.G, _geometryColorTemp.B);
            vertexes.ForEach(e => line.AddVertex(new Vec3d(e.X, e.Y, e.Z)));
            _viewer.DrawPolyline2(line,false);
        }

        /// <summary>
        /// Picks the scene point under the screen pixel. Returns null when the viewer finds no
        /// point there.
        /// </summary>
        public Point3 ToWorldCoordinate(int x, int y)
        {
            var point = _viewer.OnPointSelect(x, y);
            if (point == null)
            {
                return null;
            }
            return new Point3(point.X, point.Y, point.Z);
        }
        /// <summary>
        /// Registers a two-point line under a freshly generated id and shows it.
        /// GraphicObjCreatedEvent then announces the id, which is the one RemoveGraphicObj and the
        /// selection methods expect.
        /// </summary>
        public void AddLine(Point3 p1, Point3 p2)
        {
            var line = new Line(_geometryColor.R, _geometryColor.G, _geometryColor.B);
            line.AddVertex(new Vec3d(p1.X, p1.Y, p1.Z));
            line.AddVertex(new Vec3d(p2.X, p2.Y, p2.Z));
            var id = _domainIdentifiersService.Generate();
            _viewer.AddLine(line, id);
            _viewer.ShowGUIObject(id);
            _eventAggregator.Publish(new GraphicObjCreatedEvent
            {
                Id = id,
                ObjectType = GraphicObj.GraphicObjType.Line,
                Activated = true,
                Vertexes = new Point3[] { p1, p2 },
                Color = _geometryColor
            });
            _glControl.Invalidate();
        }

        /// <summary>
        /// Uses the caller's id and colour and publishes no creation event, unlike AddLine and the
        /// overload below.
        /// </summary>
        public void AddPolyline(int id, List<Point3> vertexes, GeometryColor color)
        {
            var line = new Line(color.R, color.G, color.B);
            vertexes.ForEach(e => line.AddVertex(new Vec3d(e.X, e.Y, e.Z)));
            _viewer.AddLine(line, id);
            _viewer.ShowGUIObject(id);
            _glControl.Invalidate();
        }

        public void AddPolyline(List<Point3> vertexes)
        {
            var line = new Line(_geometryColor.R, _geometryColor.G, _geometryColor.B);
            vertexes.ForEach(e => line.AddVertex(new Vec3d(e.X, e.Y, e.Z)));
            var id = _domainIdentifiersService.Generate();
            _viewer.AddLine(line, id);
            _viewer.ShowGUIObject(id);
            _glControl.Invalidate();
            _eventAggregator.Publish(new GraphicObjCreatedEvent
            {
                Id = id,
                ObjectType = GraphicObj.GraphicObjType.Polyline,
                Activated = true,
                Vertexes = vertexes.ToArray(),
                Color = _geometryColor
            });
        }

        /// <summary>
        /// Clearing _hasContent disables mouse handling until the next successful load. The cloud
        /// is disposed and released only if one is held.
        /// </summary>
        public void CleanObjects()
        {
            _viewer.CleanObjects();
            _hasContent = false;
            if (_pointCloud != null)
            {
                _pointCloud.Dispose();
                _pointCloud = null;
                Utils.ExecGarbageCollector();
            }
            _glControl.Invalidate();
        }

        public void RemoveGraphicObj(int id)
        {
            _viewer.RemoveGuiObject(id);
            _glControl.Invalidate();
        }

        /// <summary>
        /// Only the first two vertexes are used, as the ends of a segment with the given width.
        /// GetPointInt fills in the point count and the buffer pointer. Fewer than two vertexes, or
        /// any exception during the call or the copy, yields an empty array.
        /// </summary>
        public RaldaDor.CloudViewerAggregator.Entities.Vertex[] ExtractPoints(List<Point3> vertexes, float width)
        {
            try
            {
                var elements = 0;
                var pointBufferptr = IntPtr.Zero;
                _viewer.GetPointInt(new Vec3d(vertexes[0].X, vertexes[0].Y, vertexes[0].Z), new Vec3d(vertexes[1].X, vertexes[1].Y, vertexes[1].Z), width, ref elements, ref pointBufferptr);
                return MarshalPoints(pointBufferptr, elements);
            }
            catch (Exception) { }
            return new RaldaDor.CloudViewerAggregator.Entities.Vertex[0];
        }

        /// <summary>
        /// No Invalidate follows, unlike most methods here.
        /// </summary>
        public void SelectGraphicObjs(List<int> ids)
        {
            ids.ForEach(e => _viewer.SetObjectSelected(e, true));
        }

        public void UnselectGraphicObjs(List<int> ids)
        {
            ids.ForEach(e => _viewer.SetObjectSelected(e, false));
        }

        #endregion

        #region IToolNotify

        public void Invalidate() => _glControl.Invalidate();

        public void Refresh() => Invalidate();

        /// <summary>
        /// The tools are reset with the proxy itself as both arguments, and a repaint then clears
        /// anything they drew.
        /// </summary>
        public void ResetTools()
        {
            _interactiveTools.ResetTools(this, this);
            _glControl.Invalidate();
        }

        /// <summary>
        /// These pass the proxy itself for both parameters, so the tools can call back into it.
        /// </summary>
        public void ToolAbort() => _interactiveTools.Abort(this, this);

        public void ToolRemoveLastNode() => _interactiveTools.RemoveLastNode(this, this);

        public void ToolConfirm() => _interactiveTools.Confirm(this, this);

        /// <summary>
        /// Tool callbacks are republished as aggregator events. OnPosChanged publishes the same
        /// event type as NotifyCoordinateChanged.
        /// </summary>
        public void OnAddVertex(Point3[] vertexes)
        {
            _eventAggregator.Publish(new ViewerAddedVertexEvent
            {
                Vertexes = vertexes
            });
        }

        public void OnRemovedVertex(Point3[] vertexes)
        {
            _eventAggregator.Publish(new ViewerRemovedVertexEvent
            {
                Vertexes = vertexes
            });
        }

        public void OnPosChanged(Point3 position)
        {
            _eventAggregator.Publish(new ViewerCoordinateChangedEvent
            {
                WorldCoordinate = position
            });
        }
        public void OnReset()
        {
            // A tool reset is announced as a cancelled operation.
            _eventAggregator.Publish(new ToolCanceledOperationEvent());
        }
        #endregion

        /// <summary>
        /// Releases the native viewer, the loaded cloud and the GL control, whether or not GL
        /// initialisation succeeded.
        /// </summary>
        public void Dispose()
        {
            _viewer.Dispose();
            _pointCloud?.Dispose();
            _glControl.Dispose();
        }

        public void DeleteSelection()
        {
            // Marks the cloud as changed, so IsModified reports unsaved edits until SaveFile
            // writes.
            _viewer.DeleteSelection();
            _isModified = true;
            _glControl.Invalidate();
        }

        public void SaveFile(double shiftX, double shiftY, double shiftZ, string refSys, string geoIdCode)
        {
            // Saves over the last loaded or saved file.
            SaveFile(_filename, shiftX, shiftY, shiftZ, refSys, geoIdCode);
        }
        public void SaveFile(string filename, double shiftX, double shiftY, double shiftZ, string refSys, string geoId)
        {
            // Does nothing when no cloud is loaded or the name is empty, and IsModified is then
            // left unchanged.
            if (_pointCloud != null && !string.IsNullOrEmpty(filename))
            {
                // Invariant culture keeps '.' as the decimal separator, so shiftX 1234.5 always
                // gives "comment shiftX: 1234.5" whatever the system locale. Each value goes on
                // its own comment line.
                var header = string.Format(CultureInfo.InvariantCulture,
                    "comment refsys: {0}\n" +
                    "comment geoid: {1}\n" +
                    "comment shiftX: {2}\n" +
                    "comment shiftY: {3}\n" +
                    "comment shiftZ: {4}\n",
                    refSys, geoId, shiftX, shiftY, shiftZ);
                PointCloud.Write(_pointCloud, filename, header);
                _isModified = false;
                _filename = filename;
            }
        }

        #endregion
    }
}
