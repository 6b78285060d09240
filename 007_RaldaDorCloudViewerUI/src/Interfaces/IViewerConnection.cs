/*
 * Extends IViewerProxy with the Windows Forms Control that CloudViewerControl places in its
 * ViewerHost.
 */
using System.Windows.Forms;
using RaldaDor.CloudViewerApplication.Interfaces;

namespace RaldaDor.CloudViewerUI.Interfaces {
    public interface IViewerConnection : IViewerProxy {
        Control Control { get; }
    }
}
