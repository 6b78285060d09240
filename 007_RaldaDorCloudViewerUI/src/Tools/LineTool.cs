/*
 * Builds a single line segment from two mouse clicks. Each click is converted to a world point and
 * stored. On the second click the segment is drawn and handed to the graphics layer, and the
 * collected points are cleared. Escape or Abort discards a half-finished segment. The tool claims
 * mouse down, move and up so tools after it in the list do not receive them, but it lets the wheel
 * through.
 */
using RaldaDor.CloudViewerUI.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaDor.ClouldViewerDomain.Entities;

namespace RaldaDor.CloudViewerUI.Tools
{
    public class LineTool : IInteractiveTool
    {
        private readonly IInteractiveTool.ToolPriority _priority;
        public override IInteractiveTool.ToolPriority Priority => _priority;

        private Cursor CustomCursor => Cursors.Cross;
        /// <summary>
        /// Holds zero or one point between clicks, because it is cleared as soon as it reaches two.
        /// </summary>
        private List<Point3> _points = new List<Point3>();

        public LineTool(IInteractiveTool.ToolPriority priority)
        {
            _priority = priority;
        }

        private void AbortLine(IGraphics graphics, IToolNotify toolNotify)
        {
            Reset(graphics, toolNotify);
        }

        public override bool OnKeyUp(object sender, KeyEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify)
        {
            switch (eventArgs.KeyCode)
            {
                case Keys.Escape:
                    AbortLine(graphics, toolNotify);
                    return true;
                default:
                    return false;
            }
        }

        public override bool OnMouseDown(object sender, MouseEventArgs eventArgs, IGraphics graphics,
          IToolNotify toolNotify, out Cursor cursor)
        {
            cursor = CustomCursor;

            // A null result means the click has no world position. Such a click is ignored, but it
            // is still reported as handled.
            Point3 to = graphics.ToWorldCoordinate(eventArgs.X, eventArgs.Y);

            if (to != null)
            {
                // For example, a first click gives Count 1, and only the notification is sent. A
                // second click gives Count 2, and the line is drawn, added and then reset, so a
                // third click starts a new segment.
                _points.Add(to);
                if(toolNotify != null)
                    toolNotify.OnAddVertex(_points.ToArray());

                if (_points.Count == 2)
                {
                    graphics.DrawLine(_points[0], _points[1], false);
                    graphics.AddLine(_points[0], _points[1]);
                }

                if (_points.Count == 2)
                    Reset(graphics, toolNotify);
            }

            return true;
        }

        /// <summary>
        /// Returning true consumes the move even though nothing changes, which keeps it from tools
        /// further down the list.
        /// </summary>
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

        /// <summary>
        /// Returning false lets the wheel pass to later tools.
        /// </summary>
        public override bool OnMouseWheel(object sender, MouseEventArgs eventArgs,
            IGraphics graphics, IToolNotify toolNotify)
        {
            return false;
        }

        public override void Draw(IGraphics graphics)
        {
            if (_points.Count > 1)
                graphics.DrawLine(_points[0], _points[1], false);
        }

        public override void Reset(IGraphics graphics, IToolNotify toolNotify)
        {
            _points.Clear();
            toolNotify.OnReset();
        }

        /// <summary>
        /// Always reports true, so InteractiveTools.Abort stops at this tool.
        /// </summary>
        public override bool Abort(IGraphics graphics, IToolNotify toolNotify)
        {
            AbortLine(graphics, toolNotify);
            return true;
        }
    }
}
