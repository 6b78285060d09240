using System.Windows.Input;
using RaldaDor.CloudViewerApplication.Interfaces;

namespace RaldaDor.CloudViewerUI.Utilities
{
    /// <summary>
    /// Shows the wait cursor over the whole application until disposed.
    /// </summary>
    public class WaitCursor : IWaitCursor
    {
        private readonly Cursor _previousCursor;

        public WaitCursor()
        {
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose() => Mouse.OverrideCursor = _previousCursor;
    }
}
