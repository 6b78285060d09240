// Small working replacement of Reactive.EventAggregator (not served by a registry): one Subject
// carries every event; GetEvent<T> filters by type, Publish delivers synchronously to subscribers.
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Reactive.EventAggregator
{
    public class EventAggregator : IDisposable
    {
        private readonly Subject<object> _subject = new Subject<object>();

        public IObservable<TEvent> GetEvent<TEvent>() => _subject.OfType<TEvent>().AsObservable();

        public void Publish<TEvent>(TEvent sampleEvent) => _subject.OnNext(sampleEvent);

        public void Dispose() => _subject.Dispose();
    }
}
