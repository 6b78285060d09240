namespace RaldaDor.CloudViewerApplication.Entities
{
    /// <summary>
    /// What the tool drawing panel shows; by default every tool command is shown and enabled.
    /// </summary>
    public class ToolDrawingConfiguration
    {
        public bool HideToolCommands { get; set; }
        public bool EnableToolConfirmCommand { get; set; } = true;
        public bool EnableToolRemoveLastNodeCommand { get; set; } = true;
        public bool EnableToolAbortCommand { get; set; } = true;
    }
}
