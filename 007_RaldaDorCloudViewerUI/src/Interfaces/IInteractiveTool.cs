/*
 * Abstract base class for interactive tools, despite the interface-style name. Each tool must
 * supply a priority, Draw and Reset. Every input and command handler is virtual and by default
 * returns false, and the mouse handlers set the cursor to null. A tool therefore overrides only
 * the events it reacts to. Each handler receives the IGraphics to draw on and an IToolNotify to
 * report vertex and position changes.
 */
using System.Windows.Forms;

namespace RaldaDor.CloudViewerUI.Interfaces
{
    public abstract class IInteractiveTool
    {
        public abstract ToolPriority Priority { get; }

        public abstract void Draw(IGraphics graphics);
        public abstract void Reset(IGraphics graphics, IToolNotify toolNotify);

        public virtual bool OnKeyDown(object sender, KeyEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify) { return false; }
        public virtual bool OnKeyUp(object sender, KeyEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify) { return false; }

        /// <summary>
        /// The out cursor must be assigned on every path, so the default assigns null.
        /// </summary>
        public virtual bool OnMouseDown(object sender, MouseEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify, out Cursor cursor) { cursor = null; return false; }
        public virtual bool OnMouseMove(object sender, MouseEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify, out Cursor cursor) { cursor = null; return false; }
        public virtual bool OnMouseUp(object sender, MouseEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify, out Cursor cursor) { cursor = null; return false; }
        public virtual bool OnMouseWheel(object sender, MouseEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify) { return false; }

        public virtual bool Abort(IGraphics graphics, IToolNotify toolNotify) { return false; }
        public virtual bool RemoveLastNode(IGraphics graphics, IToolNotify toolNotify) { return false; }
        public virtual bool Confirm(IGraphics graphics, IToolNotify toolNotify) { return false; }

        /// <summary>
        /// The values rise from Low = 1 to High = 3, so comparing them numerically orders tools by
        /// priority.
        /// </summary>
        public enum ToolPriority
        {
            Low = 1,
            Normal = 2,
            High = 3
        }
    }
}
