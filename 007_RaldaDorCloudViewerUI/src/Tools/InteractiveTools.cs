/*
 * Keeps an ordered stack of interactive tools and routes keyboard, mouse and command events
 * through it. Each input event goes to the tools in list order and stops at the first one that
 * returns true, so position in the list decides which tool wins. Draw and ResetTools reach every
 * tool. The Set*Tool methods use each tool's ToolPriority to decide which tools a newly selected
 * tool replaces and where it is inserted. Tools ranked above High survive every mode switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaDor.CloudViewerApplication.Interfaces;
using RaldaDor.CloudViewerUI.Interfaces;

namespace RaldaDor.CloudViewerUI.Tools
{
    public class InteractiveTools : IInteractiveTools, IInteractiveToolsConfig
    {
        /// <summary>
        /// List order is dispatch order: index 0 sees every event first.
        /// </summary>
        private List<IInteractiveTool> _interactiveTools = new List<IInteractiveTool>();

        /// <summary>
        /// Home and selector tools are inserted at the front of the list.
        /// </summary>
        private const int k_in_front_index = 0;

        public InteractiveTools()
        {
        }

        private bool IsToolActive(Type type)
        {
            return _interactiveTools.Any(e => e.GetType() == type);
        }

        private void RemoveToolByPriority(IInteractiveTool.ToolPriority priority)
        {
            _interactiveTools.RemoveAll(e => e.Priority == priority);
        }

        /// <summary>
        /// Returns true once some tool consumes the key. The caller gets false when the list is
        /// empty or no tool handles it.
        /// </summary>
        public bool OnKeyDown(object sender, KeyEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify)
        {
            foreach (var e in _interactiveTools)
                if (e.OnKeyDown(sender, eventArgs, graphics, toolNotify))
                    return true;

            return false;
        }

        public bool OnKeyUp(object sender, KeyEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify)
        {
            foreach (var e in _interactiveTools)
                if (e.OnKeyUp(sender, eventArgs, graphics, toolNotify))
                    return true;

            return false;
        }

        /// <summary>
        /// The cursor is passed straight through to each tool. If no tool returns true, it keeps
        /// whatever the last tool assigned, or null when the list is empty.
        /// </summary>
        public bool OnMouseDown(object sender, MouseEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify, out Cursor cursor)
        {
            cursor = null;

            foreach (var e in _interactiveTools)
                if (e.OnMouseDown(sender, eventArgs, graphics, toolNotify, out cursor))
                    return true;

            return false;
        }

        public bool OnMouseMove(object sender, MouseEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify, out Cursor cursor)
        {
            cursor = null;

            foreach (var e in _interactiveTools)
                if (e.OnMouseMove(sender, eventArgs, graphics, toolNotify, out cursor))
                    return true;

            return false;
        }

        public bool OnMouseUp(object sender, MouseEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify, out Cursor cursor)
        {
            cursor = null;

            foreach (var e in _interactiveTools)
                if (e.OnMouseUp(sender, eventArgs, graphics, toolNotify, out cursor))
                    return true;

            return false;
        }

        public bool OnMouseWheel(object sender, MouseEventArgs eventArgs, IGraphics graphics,
            IToolNotify toolNotify)
        {
            foreach (var e in _interactiveTools)
                if (e.OnMouseWheel(sender, eventArgs, graphics, toolNotify))
                    return true;

            return false;
        }

        /// <summary>
        /// Abort, RemoveLastNode and Confirm stop at the first tool that reports true. LineTool and
        /// PolylineTool always report true here, so tools after them are not reached.
        /// </summary>
        public void Abort(IGraphics graphics, IToolNotify toolNotify)
        {
            foreach (var e in _interactiveTools)
                if (e.Abort(graphics, toolNotify))
                    return;
        }

        public void RemoveLastNode(IGraphics graphics, IToolNotify toolNotify)
        {
            foreach (var e in _interactiveTools)
                if (e.RemoveLastNode(graphics, toolNotify))
                    return;
        }

        public void Confirm(IGraphics graphics, IToolNotify toolNotify)
        {
            foreach (var e in _interactiveTools)
                if (e.Confirm(graphics, toolNotify))
                    return;
        }

        public void Draw(IGraphics graphics)
        {
            _interactiveTools.ForEach(e => { e.Draw(graphics); });
        }

        /// <summary>
        /// Low and Normal tools are dropped first. If no HomeTool remains afterwards, the High
        /// tools are dropped too, and a Normal-priority HomeTool goes to the front. Tools ranked
        /// above High are left in place behind it.
        /// </summary>
        public void SetHomeTool()
        {
            _interactiveTools.RemoveAll(e =>
                e.Priority == IInteractiveTool.ToolPriority.Low ||
                e.Priority == IInteractiveTool.ToolPriority.Normal);

            if (!IsToolActive(typeof(HomeTool)))
            {
                RemoveToolByPriority(IInteractiveTool.ToolPriority.High);
                _interactiveTools.Insert(k_in_front_index,
                    new HomeTool(IInteractiveTool.ToolPriority.Normal));
            }
        }

        /// <summary>
        /// Same replacement rule as SetHomeTool, but for SelectorTool.
        /// </summary>
        public void SetSelectorTool()
        {
            _interactiveTools.RemoveAll(e =>
                e.Priority == IInteractiveTool.ToolPriority.Low ||
                e.Priority == IInteractiveTool.ToolPriority.Normal);

            if (!IsToolActive(typeof(SelectorTool)))
            {
                RemoveToolByPriority(IInteractiveTool.ToolPriority.High);
                _interactiveTools.Insert(k_in_front_index,
                    new SelectorTool(IInteractiveTool.ToolPriority.Normal));
            }
        }

        /// <summary>
        /// Only Normal tools are replaced here, so Low and High tools stay. The new LineTool is
        /// placed after the leading run of tools ranked above High.
        /// </summary>
        public void SetLineTool()
        {
            if (!IsToolActive(typeof(LineTool)))
            {
                RemoveToolByPriority(IInteractiveTool.ToolPriority.Normal);

                int index = 0;
                // The index is the length of the leading run of tools above High. For example,
                // with [X, Y, Z], where X and Y are above High and Z is High, TakeWhile yields X
                // and Y. Select gives 1 and 2, so Max is 2 and the LineTool is inserted before Z.
                if (_interactiveTools.Any(e => e.Priority > IInteractiveTool.ToolPriority.High))
                    index = _interactiveTools.TakeWhile(e => e.Priority > IInteractiveTool.ToolPriority.High).Select((e, i) => i + 1).Max();

                _interactiveTools.Insert(index, new LineTool(IInteractiveTool.ToolPriority.Normal));
            }
        }

        /// <summary>
        /// Same insertion rule as SetLineTool, for PolylineTool.
        /// </summary>
        public void SetPolylineTool()
        {
            if (!IsToolActive(typeof(PolylineTool)))
            {
                RemoveToolByPriority(IInteractiveTool.ToolPriority.Normal);

                int index = 0;
                if (_interactiveTools.Any(e => e.Priority > IInteractiveTool.ToolPriority.High))
                    index = _interactiveTools.TakeWhile(e => e.Priority > IInteractiveTool.ToolPriority.High).Select((e, i) => i + 1).Max();

                _interactiveTools.Insert(index, new PolylineTool(IInteractiveTool.ToolPriority.Normal));
            }
        }

        /// <summary>
        /// Every tool is reset, whether or not it is the one handling input.
        /// </summary>
        public void ResetTools(IGraphics graphics, IToolNotify toolNotify)
        {
            _interactiveTools.ForEach(e => { e.Reset(graphics, toolNotify); });
        }
    }
}
