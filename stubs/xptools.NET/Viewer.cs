// Plain stand-in for the xptools.NET 3D point-cloud renderer (native, not to be had here).
// Rendering, camera, point-size and view-mode calls do nothing. What a result comes from works on
// the cloud: picking a point under a plain plan-view projection of the cloud onto the control, and
// the points within the width of an axis segment.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace xptools.NET
{
    public enum Errors { OK = 0 }

    public enum Buttons { LeftButton, RightBotton, MiddleButton }

    public class Viewer : IDisposable
    {
        private const int k_pick_tolerance = 10;

        private readonly Dictionary<int, PointCloud> _clouds = new Dictionary<int, PointCloud>();
        private readonly Dictionary<int, Line> _lines = new Dictionary<int, Line>();
        private IntPtr _extracted = IntPtr.Zero;
        private int _width, _height;

        public HashSet<int> Shown { get; } = new HashSet<int>();
        public HashSet<int> Selected { get; } = new HashSet<int>();

        public int Init(int width, int height)
        {
            Resize(width, height);
            return (int)Errors.OK;
        }

        public void Resize(int width, int height)
        {
            _width = width;
            _height = height;
        }

        public void Render() { }
        public void OnMousePressed(int button, int x, int y) { }
        public void OnMouseMoved(int x, int y) { }
        public void OnMouseReleased(int button, int x, int y) { }
        public void OnRotationCenterChanged(int x, int y) { }
        public void OnFOVChanged(double horizontal, double vertical) { }
        public void OnViewSizeChanged(float delta) { }
        public void SetPlanView(Vec3f axis, float w) { }
        public void SetView(Vec3f axis1, Vec3f axis2, float w1, float w2) { }
        public void Drawline2(Vec3d from, Vec3d to, float r, float g, float b, float width, bool xor) { }
        public void DrawPolyline2(Line line, bool xor) { }
        public void OnPointSizeChanged(int delta) { }
        public void SetViewMode(bool orthogonal) { }

        public void AddPointCloud(PointCloud cloud, int id) => _clouds[id] = cloud;
        public void AddLine(Line line, int id) => _lines[id] = line;
        public void ShowObject(int id) => Shown.Add(id);
        public void HideObject(int id) => Shown.Remove(id);
        public void ShowGUIObject(int id) => Shown.Add(id);

        public void RemoveGuiObject(int id)
        {
            _lines.Remove(id);
            Shown.Remove(id);
            Selected.Remove(id);
        }

        public void SetObjectSelected(int id, bool selected)
        {
            if (selected && _lines.ContainsKey(id)) Selected.Add(id);
            else Selected.Remove(id);
        }

        public void DeleteSelection()
        {
            foreach (var id in Selected.ToList())
                RemoveGuiObject(id);
        }

        public void CleanObjects()
        {
            _clouds.Clear();
            _lines.Clear();
            Shown.Clear();
            Selected.Clear();
        }

        private IEnumerable<float[]> ShownPoints => _clouds.Where(e => Shown.Contains(e.Key)).SelectMany(e => e.Value.Points);

        /// <summary>
        /// The shown clouds seen from above, fitted into the control; the nearest point within a few
        /// pixels of (x, y), or null.
        /// </summary>
        public Vec3f OnPointSelect(int x, int y)
        {
            var points = ShownPoints.ToList();
            if (points.Count == 0 || _width <= 0 || _height <= 0)
                return null;
            float minX = points.Min(p => p[0]), maxX = points.Max(p => p[0]);
            float minY = points.Min(p => p[1]), maxY = points.Max(p => p[1]);
            double scale = Math.Min(_width / Math.Max(maxX - minX, 1e-6), _height / Math.Max(maxY - minY, 1e-6));
            float[] nearest = null;
            double best = k_pick_tolerance;
            foreach (var p in points)
            {
                double sx = (p[0] - minX) * scale, sy = _height - (p[1] - minY) * scale;
                double distance = Math.Sqrt((sx - x) * (sx - x) + (sy - y) * (sy - y));
                if (distance <= best)
                {
                    best = distance;
                    nearest = p;
                }
            }
            return nearest == null ? null : new Vec3f(nearest[0], nearest[1], nearest[2]);
        }

        /// <summary>
        /// Points whose plan position lies along the segment from..to and no farther than width/2
        /// from it. The buffer holds one pointer per point, each to three floats; it stays valid
        /// until the next call.
        /// </summary>
        public void GetPointInt(Vec3d from, Vec3d to, float width, ref int elements, ref IntPtr buffer)
        {
            FreeExtracted();
            double dx = to.X - from.X, dy = to.Y - from.Y, length2 = dx * dx + dy * dy;
            var found = ShownPoints.Where(p =>
            {
                double t = length2 == 0 ? 0 : ((p[0] - from.X) * dx + (p[1] - from.Y) * dy) / length2;
                if (t < 0 || t > 1) return false;
                double px = from.X + t * dx - p[0], py = from.Y + t * dy - p[1];
                return Math.Sqrt(px * px + py * py) <= width / 2;
            }).ToList();
            int size = IntPtr.Size + 3 * sizeof(float);
            _extracted = Marshal.AllocHGlobal(Math.Max(1, found.Count * size));
            for (int i = 0; i < found.Count; i++)
            {
                var data = _extracted + found.Count * IntPtr.Size + i * 3 * sizeof(float);
                Marshal.Copy(found[i], 0, data, 3);
                Marshal.WriteIntPtr(_extracted + i * IntPtr.Size, data);
            }
            elements = found.Count;
            buffer = _extracted;
        }

        private void FreeExtracted()
        {
            if (_extracted != IntPtr.Zero)
                Marshal.FreeHGlobal(_extracted);
            _extracted = IntPtr.Zero;
        }

        public void Dispose()
        {
            FreeExtracted();
            CleanObjects();
        }
    }
}
