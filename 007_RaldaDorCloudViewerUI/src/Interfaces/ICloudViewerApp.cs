/*
 * Declares the viewer application contract: a closing event whose handlers return bool, an
 * IInputChannel exchange, and ShowViewer.
 */
using RaldaDor.CloudViewerAggregator.Interfaces;

namespace RaldaDor.CloudViewerUI.Interfaces {
    public delegate bool ClosingEventHandler();

    public interface ICloudViewerApp {
        event ClosingEventHandler OnClosingEvent;

        IInputChannel ExchangeInputChannel(IInputChannel input);
        void ShowViewer();
    }
}
