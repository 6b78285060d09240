/*
 * Collects clicked world points into an open or closed polyline. Each click adds a vertex and
 * immediately draws the newest segment. Draw repaints the whole pending chain. Enter commits it,
 * Ctrl+Enter commits it closed, Backspace removes the last vertex and Escape discards everything.
 * Confirm, RemoveLastNode and Abort offer the same actions as commands and always report
 * themselves handled.
 */
using RaldaDor.CloudViewerUI.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaDor.ClouldViewerDomain.Entities;

namespace RaldaDor.CloudViewerUI.Tools
{
    public class PolylineTool : IInteractiveTool
    {
        private readonly IInteractiveTool.ToolPriority _priority;
        public override IInteractiveTool.ToolPriority Priority => _priority;

        private Cursor CustomCursor => Cursors.Cross;
        private List<Point3> _points = new List<Point3>();

        public PolylineTool(IInteractiveTool.ToolPriority priority)
        {
            _priority = priority;
        }

        /// <summary>
        /// Closing appends a new Point3 copied from the first vertex, so the chain ends where it
        /// began. A commit needs at least two points after that step. A single point confirmed as
        /// closed becomes two equal points and is still added. With fewer than two points nothing
        /// is added and the vertices are kept.
        /// </summary>
        private void ConfirmPolyline(bool polylineClosed, IGraphics graphics, IToolNotify toolNotify)
        {
            if (polylineClosed && _points.Count > 0)
                _points.Add(new Point3(_points[0].X, _points[0].Y, _points[0].Z));

            if (_points.Count > 1)
            {
                graphics.AddPolyline(_points);
                Reset(graphics, toolNotify);
            }
        }

        /// <summary>
        /// Invalidate is needed because segments drawn directly in OnMouseDown would otherwise stay
        /// visible after the points are cleared.
        /// </summary>
        private void AbortPolyline(IGraphics graphics, IToolNotify toolNotify)
        {
            Reset(graphics, toolNotify);
            graphics.Invalidate();
        }

        /// <summary>
        /// An empty list is left alone and no notification is sent. Otherwise the view is
        /// invalidated so the removed segment disappears, and the remaining vertices are reported.
        /// </summary>
        private void RemoveLast(IGraphics graphics, IToolNotify toolNotify)
        {
            if (_points.Count > 0)
            {
                _points.RemoveAt(_points.Count - 1);
                graphics.Invalidate(); 
                toolNotify.OnRemovedVertex(_points.ToArray());
            }
        }

        public override bool OnKeyUp(object sender, KeyEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify)
        {
            switch (eventArgs.KeyCode)
            {
                case Keys.Return:
                    // The Control state is read from the WPF keyboard, not from eventArgs.
                    ConfirmPolyline(System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control, graphics, toolNotify);
                    return true;
                case Keys.Back:
                    RemoveLast(graphics, toolNotify);
                    return true;
                case Keys.Escape:
                    AbortPolyline(graphics, toolNotify);
                    return true;
                default:
                    return false;
            }
        }

        public override bool OnMouseDown(object sender, MouseEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify, out Cursor cursor)
        {
            cursor = CustomCursor;

            Point3 to = graphics.ToWorldCoordinate(eventArgs.X, eventArgs.Y);

            if (to != null)
            {
                _points.Add(to);
                // Only the segment between the last two vertices is drawn here; for example, a
                // third click draws from vertex 1 to vertex 2.
                if (_points.Count > 1)
                    graphics.DrawLine(_points[_points.Count - 2], _points[_points.Count - 1], false);

                if (toolNotify != null)
                    toolNotify.OnAddVertex(_points.ToArray());
            }

            return true;
        }

        public override bool OnMouseMove(object sender, MouseEventArgs eventArgs,
            IGraphics graphics, IToolNotify toolNotify, out Cursor cursor)
        {
            cursor = CustomCursor;
            return true;
        }

        public override bool OnMouseUp(object sender, MouseEventArgs eventArgs,
            IGraphics graphics, IToolNotify toolNotify, out Cursor cursor)
        {
            cursor = CustomCursor;
            return true;
        }

        public override bool OnMouseWheel(object sender, MouseEventArgs eventArgs,
            IGraphics graphics, IToolNotify toolNotify)
        {
            return false;
        }

        /// <summary>
        /// Repaints the full pending chain once it has at least two vertices.
        /// </summary>
        public override void Draw(IGraphics graphics)
        {
            if (_points.Count > 1)
                graphics.DrawPolyline(_points, false);
        }


        public override void Reset(IGraphics graphics, IToolNotify toolNotify)
        {
            _points.Clear();
            toolNotify.OnReset();
        }

        public override bool Abort(IGraphics graphics, IToolNotify toolNotify)
        {
            AbortPolyline(graphics, toolNotify);
            return true;
        }

        public override bool RemoveLastNode(IGraphics graphics, IToolNotify toolNotify)
        {
            RemoveLast(graphics, toolNotify);
            return true;
        }

        /// <summary>
        /// Always commits an open polyline; only the keyboard path can close it.
        /// </summary>
        public override bool Confirm(IGraphics graphics, IToolNotify toolNotify)
        {
            ConfirmPolyline(false, graphics, toolNotify);
            return true;
        }
    }
}
