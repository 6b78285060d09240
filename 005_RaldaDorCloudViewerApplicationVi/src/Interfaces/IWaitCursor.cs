using System;

namespace RaldaDor.CloudViewerApplication.Interfaces
{
    /// <summary>
    /// Shows the wait cursor from its creation until it is disposed.
    /// </summary>
    public interface IWaitCursor : IDisposable
    {
    }
}
