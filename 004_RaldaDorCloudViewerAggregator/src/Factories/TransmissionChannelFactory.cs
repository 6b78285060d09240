/*
 * Creates a new TransmissionChannel behind its interface; each call yields an independent channel
 * with its own stream.
 */
using RaldaDor.CloudViewerAggregator.Entities;
using RaldaDor.CloudViewerAggregator.Interfaces;

namespace RaldaDor.CloudViewerAggregator.Factories
{
    public static class TransmissionChannelFactory
    {
        public static ITransmissionChannel Create()
        {
            return new TransmissionChannel();
        }
    }
}
