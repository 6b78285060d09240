namespace RaldaDor.CloudViewerAggregator.Interfaces
{
    /// <summary>
    /// Both sides of one channel: the host publishes on it and the viewer subscribes, or the reverse.
    /// </summary>
    public interface ITransmissionChannel : IInputChannel, IOutputChannel
    {
    }
}
