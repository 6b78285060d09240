/*
 * Publishes and subscribes typed payloads over one shared Aggregator of Message. Each Publish
 * method wraps its payload in a Message with a fixed MessageType and pushes it, and each
 * SubscribeTo method filters the stream by the same type and casts the payload back. Publishing
 * goes through an Rx Subject, so handlers run synchronously on the publisher's thread during the
 * Publish call, and only subscriptions made before a publish receive it. PublishError and
 * PublishCompleted end the stream for all subscribers of this channel at once.
 */
using System;
using RaldaDor.CloudViewerAggregator.Dtos;
using RaldaDor.CloudViewerAggregator.Factories;
using RaldaDor.CloudViewerAggregator.Interfaces;
using RaldaDor.CloudViewerAggregator.Messages;

namespace RaldaDor.CloudViewerAggregator.Entities
{
    public class TransmissionChannel : ITransmissionChannel
    {
        /// <summary>
        /// The single stream behind every call on this instance; each constructor gets a fresh one
        /// from the factory, so two channels never see each other's messages.
        /// </summary>
        private readonly IAggregator<Message> _aggregator;

        public TransmissionChannel()
        {
            _aggregator = AggregatorFactory.Create<Message>();
        }

        /// <summary>
        /// All typed publishers route through here. The type paired with a payload must match what
        /// subscribers of that type cast to: a Message of type Delete holding a VertexesDto makes
        /// SubscribeToDeleteMessage's cast to IdentifiersDto fail in its onError.
        /// </summary>
        public void PublishMessage(Message message)
        {
            _aggregator.OnEvent(message);
        }

        public void PublishCreateMessage(VertexesDto dto)
        {
            // Create and CreateSection share VertexesDto, so only the MessageType chosen here
            // keeps their subscribers apart.
            PublishMessage(new Message(Message.MessageType.Create, dto));
        }

        public void PublishCreateSectionMessage(VertexesDto dto)
        {
            PublishMessage(new Message(Message.MessageType.CreateSection, dto));
        }

        public void PublishDeleteMessage(IdentifiersDto dto)
        {
            PublishMessage(new Message(Message.MessageType.Delete, dto));
        }

        public void PublishModifyMessage(VertexesDto dto)
        {
            PublishMessage(new Message(Message.MessageType.Modify, dto));
        }

        public void PublishExtractPoints(ExtractedPointsDto dto)
        {
            PublishMessage(new Message(Message.MessageType.ExtractPoints, dto));
        }

        public void PublishPlyData(VertexShiftDto dto)
        {
            PublishMessage(new Message(Message.MessageType.PlyData, dto));
        }

        /// <summary>
        /// Ends the stream: every current subscriber's onError runs once, and no later message
        /// reaches anyone, including later subscribers.
        /// </summary>
        public void PublishError(Exception exception)
        {
            _aggregator.OnError(exception);
        }

        /// <summary>
        /// Ends the stream normally; later publishes are dropped by the Subject.
        /// </summary>
        public void PublishCompleted()
        {
            _aggregator.OnCompleted();
        }

        /// <summary>
        /// The caller must pick a U that matches the payload published for messageType, or the cast
        /// fails per message.
        /// </summary>
        public IDisposable Subscribe<U>(Action<U> onEvent, Action<Exception> onError, Action onCompleted, Message.MessageType messageType) where U : Dto
        {
            return _aggregator.Subscribe(onEvent, onError, onCompleted, messageType);
        }

        /// <summary>
        /// The returned IDisposable detaches only this handler; other subscriptions keep receiving.
        /// </summary>
        public IDisposable SubscribeToCreateMessage(Action<VertexesDto> onEvent, Action<Exception> onError, Action onCompleted)
        {
            return Subscribe<VertexesDto>(onEvent, onError, onCompleted, Message.MessageType.Create);
        }

        public IDisposable SubscribeToCreateSectionMessage(Action<VertexesDto> onEvent, Action<Exception> onError, Action onCompleted)
        {
            return Subscribe<VertexesDto>(onEvent, onError, onCompleted, Message.MessageType.CreateSection);
        }

        public IDisposable SubscribeToDeleteMessage(Action<IdentifiersDto> onEvent, Action<Exception> onError, Action onCompleted)
        {
            return Subscribe<IdentifiersDto>(onEvent, onError, onCompleted, Message.MessageType.Delete);
        }

        public IDisposable SubscribeToModifyMessage(Action<VertexesDto> onEvent, Action<Exception> onError, Action onCompleted)
        {
            return Subscribe<VertexesDto>(onEvent, onError, onCompleted, Message.MessageType.Modify);
        }

        /// <summary>
        /// Pairs VertexShiftDto with PlyData, as PublishPlyData does.
        /// </summary>
        public IDisposable SubscribeToPlyDataMessage(Action<VertexShiftDto> onEvent, Action<Exception> onError, Action onCompleted)
        {
            return Subscribe<VertexShiftDto>(onEvent, onError, onCompleted, Message.MessageType.PlyData);
        }

        /// <summary>
        /// Pairs ExtractedPointsDto with ExtractPoints, as PublishExtractPoints does.
        /// </summary>
        public IDisposable SubscribeToExtractPointMessage(Action<ExtractedPointsDto> onEvent, Action<Exception> onError, Action onCompleted)
        {
            return Subscribe<ExtractedPointsDto>(onEvent, onError, onCompleted, Message.MessageType.ExtractPoints);
        }
    }
}
