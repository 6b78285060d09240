/*
 * Subscribe side of a channel: one method per message type, each taking handlers for that type's
 * payload and returning an IDisposable for the subscription.
 */
using System;
using RaldaDor.CloudViewerAggregator.Dtos;

namespace RaldaDor.CloudViewerAggregator.Interfaces
{
    public interface IInputChannel
    {
        IDisposable SubscribeToCreateMessage(Action<VertexesDto> onEvent, Action<Exception> onError, Action onCompleted);
        /// <summary>
        /// CreateSection and Modify take the same VertexesDto as Create, so a handler's meaning
        /// comes only from the method it was registered through.
        /// </summary>
        IDisposable SubscribeToCreateSectionMessage(Action<VertexesDto> onEvent, Action<Exception> onError, Action onCompleted);
        IDisposable SubscribeToDeleteMessage(Action<IdentifiersDto> onEvent, Action<Exception> onError, Action onCompleted);
        IDisposable SubscribeToModifyMessage(Action<VertexesDto> onEvent, Action<Exception> onError, Action onCompleted);
        IDisposable SubscribeToPlyDataMessage(Action<VertexShiftDto> onEvent, Action<Exception> onError, Action onCompleted);
        IDisposable SubscribeToExtractPointMessage(Action<ExtractedPointsDto> onEvent, Action<Exception> onError, Action onCompleted);
    }
}
