using RaldaDor.CloudViewerAggregator.Interfaces;

namespace RaldaDor.CloudViewerApplication.Interfaces
{
    /// <summary>
    /// Subscribes to what the host program publishes on its channel.
    /// </summary>
    public interface IInputChannelBindable
    {
        void BindToInputChannel(IInputChannel inputChannel);
    }
}
