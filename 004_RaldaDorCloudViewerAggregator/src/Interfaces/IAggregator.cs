/*
 * Contract for a message stream: push messages, errors or completion in, and subscribe per message
 * type to receive payloads cast to a Dto subtype.
 */
using System;
using RaldaDor.CloudViewerAggregator.Dtos;
using RaldaDor.CloudViewerAggregator.Messages;

namespace RaldaDor.CloudViewerAggregator.Interfaces
{
    public interface IAggregator<T>
    {
        IDisposable Subscribe<U>(Action<U> onEvent, Action<Exception> onError, Action onCompleted, Message.MessageType messageType) where U : Dto;

        void OnEvent(T payload);
        void OnError(Exception exception);
        void OnCompleted();
    }
}
