/*
 * Builds an Aggregator for a Message type; each call returns a separate stream that shares no
 * subscribers with others.
 */
using RaldaDor.CloudViewerAggregator.Entities;
using RaldaDor.CloudViewerAggregator.Interfaces;
using RaldaDor.CloudViewerAggregator.Messages;

namespace RaldaDor.CloudViewerAggregator.Factories
{
    public static class AggregatorFactory
    {
        public static IAggregator<T> Create<T>() where T : Message
        {
            return new Aggregator<T>();
        }
    }
}
