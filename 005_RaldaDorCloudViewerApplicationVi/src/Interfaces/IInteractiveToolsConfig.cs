namespace RaldaDor.CloudViewerApplication.Interfaces
{
    /// <summary>
    /// Chooses the interactive tool that the viewer's mouse and keys go to.
    /// </summary>
    public interface IInteractiveToolsConfig
    {
        void SetHomeTool();
        void SetSelectorTool();
        void SetLineTool();
        void SetPolylineTool();
    }
}
