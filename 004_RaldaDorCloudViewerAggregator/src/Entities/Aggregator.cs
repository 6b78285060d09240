/*
 * Wraps an Rx Subject so one stream of messages fans out to subscribers that each see only one
 * message type. OnEvent pushes a message to every current subscriber, and Subscribe filters by
 * Type, unwraps the Dto and casts it to the requested payload type.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using RaldaDor.CloudViewerAggregator.Dtos;
using RaldaDor.CloudViewerAggregator.Interfaces;
using RaldaDor.CloudViewerAggregator.Messages;

namespace RaldaDor.CloudViewerAggregator.Entities
{
    public class Aggregator<T> : IAggregator<T> where T : Message
    {
        private readonly Subject<T> _subject;

        public Aggregator()
        {
            _subject = new Subject<T>();
        }

        public IDisposable Subscribe<U>(Action<U> onEvent, Action<Exception> onError, Action onCompleted, Message.MessageType messageType) where U : Dto
        {
            // If a matching message carries a Dto that is not a U, Cast raises
            // InvalidCastException into that subscriber's onError, ending only its subscription.
            return _subject.Where(e => e.Type == messageType)
                           .Select(e => e.Dto)
                           .Cast<U>()
                           .Subscribe(onEvent, onError, onCompleted);
        }

        public void OnEvent(T payload)
        {
            _subject.OnNext(payload);
        }

        /// <summary>
        /// After this or OnCompleted the Subject is terminated: later OnEvent calls are dropped and
        /// new subscribers get the terminal signal at once.
        /// </summary>
        public void OnError(Exception exception)
        {
            _subject.OnError(exception);
        }

        public void OnCompleted()
        {
            _subject.OnCompleted();
        }
    }
}
