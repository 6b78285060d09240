/*
 * Implements the interactive tool contract with a priority fixed once in the constructor and read
 * back through Priority; Draw and Reset are empty, so this tool paints nothing and keeps no state
 * to clear.
 */
using RaldaDor.CloudViewerUI.Interfaces;

namespace RaldaDor.CloudViewerUI.Tools
{
    public class HomeTool : IInteractiveTool
    {
        private readonly IInteractiveTool.ToolPriority _priority;
        public override IInteractiveTool.ToolPriority Priority
        {
            get
            {
                return _priority;
            }
        }

        public HomeTool(IInteractiveTool.ToolPriority priority)
        {
            _priority = priority;
        }

        public override void Draw(IGraphics graphics)
        {
        }

        public override void Reset(IGraphics graphics, IToolNotify toolNotify)
        {
        }
    }
}
