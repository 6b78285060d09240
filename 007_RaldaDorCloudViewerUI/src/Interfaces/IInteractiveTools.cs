/*
 * Declares the contract for a set of tools, together with the callback interface that tools report
 * to. IInteractiveTools takes the same keyboard and mouse events as a single tool and returns bool
 * for each. It also exposes Draw, ResetTools, Abort, RemoveLastNode and Confirm. Unlike
 * IInteractiveTool, these last three return void.
 */
using System.Windows.Forms;
using RaldaDor.ClouldViewerDomain.Entities;

namespace RaldaDor.CloudViewerUI.Interfaces
{
    public interface IInteractiveTools
    {
        // event management
        bool OnKeyDown(object sender, KeyEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify);
        bool OnKeyUp(object sender, KeyEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify);
        /// <summary>
        /// The mouse methods pass out a Cursor, matching the single-tool handlers.
        /// </summary>
        bool OnMouseDown(object sender, MouseEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify, out Cursor cursor);
        bool OnMouseUp(object sender, MouseEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify, out Cursor cursor);
        bool OnMouseMove(object sender, MouseEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify, out Cursor cursor);
        bool OnMouseWheel(object sender, MouseEventArgs eventArgs, IGraphics graphics, IToolNotify toolNotify);

        void Draw(IGraphics graphics);
        void ResetTools(IGraphics graphics, IToolNotify toolNotify);
        void Abort(IGraphics graphics, IToolNotify toolNotify);
        void RemoveLastNode(IGraphics graphics, IToolNotify toolNotify);
        void Confirm(IGraphics graphics, IToolNotify toolNotify);
    }

    /// <summary>
    /// Callback through which tools report the current vertex array after a vertex is added or
    /// removed. It also reports position changes and resets.
    /// </summary>
    public interface IToolNotify
    {
        void OnAddVertex(Point3[] vertexes);
        void OnRemovedVertex(Point3[] vertexes);
        void OnPosChanged(Point3 position);
        void OnReset();
    }

}
