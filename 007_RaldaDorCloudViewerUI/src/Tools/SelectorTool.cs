/*
 * Reports the world position under a mouse click through toolNotify.OnPosChanged. The tool keeps
 * no state of its own. It claims only mouse down; keys, moves, releases and the wheel return
 * false, so they pass to the next tool in the list.
 */
using RaldaDor.CloudViewerUI.Interfaces;
using System.Windows.Forms;

namespace RaldaDor.CloudViewerUI.Tools
{
    public class SelectorTool : IInteractiveTool
    {
        private readonly IInteractiveTool.ToolPriority _priority;
        public override IInteractiveTool.ToolPriority Priority => _priority;

        private Cursor CustomCursor => Cursors.Arrow;

        public SelectorTool(IInteractiveTool.ToolPriority priority)
        {
            _priority = priority;
        }

        public override bool OnKeyUp(object sender, KeyEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify)
        {
            return false;
        }

        /// <summary>
        /// The click is consumed even when it maps to no world point, in which case no position is
        /// reported. A null cursor leaves the choice of cursor to the caller.
        /// </summary>
        public override bool OnMouseDown(object sender, MouseEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify, out Cursor cursor)
        {
            var point = graphics.ToWorldCoordinate(eventArgs.X, eventArgs.Y);

            if (point != null)
                toolNotify.OnPosChanged(point);
            
            cursor = null;

            return true;
        }

        /// <summary>
        /// Returning false lets later tools handle movement and release.
        /// </summary>
        public override bool OnMouseMove(object sender, MouseEventArgs eventArgs,
            IGraphics graphics, IToolNotify toolNotify, out Cursor cursor)
        {
            cursor = null;
            return false;
        }

        public override bool OnMouseUp(object sender, MouseEventArgs eventArgs,
            IGraphics graphics, IToolNotify toolNotify, out Cursor cursor)
        {
            cursor = null;
            return false;
        }

        public override bool OnMouseWheel(object sender, MouseEventArgs eventArgs,
            IGraphics graphics, IToolNotify toolNotify)
        {
            return false;
        }

        /// <summary>
        /// Nothing to draw or reset, because the tool stores no points.
        /// </summary>
        public override void Draw(IGraphics graphics)
        {

        }

        public override void Reset(IGraphics graphics, IToolNotify toolNotify)
        {

        }
    }
}
