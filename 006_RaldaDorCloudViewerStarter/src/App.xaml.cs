/*
 * Connects a cloud viewer window to a transmission channel and reacts to the messages it delivers.
 * The constructor creates the viewer and a transmission channel, hands the channel to the viewer,
 * and keeps two ends: the input channel returned by the viewer for receiving, and the original
 * channel for publishing. At startup the app subscribes to create, delete and ply-data messages
 * and keeps each subscription handle. It then hooks the viewer's closing event and shows the
 * window. When the viewer closes, every stored subscription is disposed. The Publish methods build
 * fixed vertex, identifier and point payloads and send them through the output channel.
 */
using RaldaDor.CloudViewerAggregator.Dtos;
using RaldaDor.CloudViewerAggregator.Entities;
using RaldaDor.CloudViewerAggregator.Factories;
using RaldaDor.CloudViewerAggregator.Interfaces;
using RaldaDor.CloudViewerUI.Factories;
using RaldaDor.CloudViewerUI.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace RaldaDor.CloudViewerStarter
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private readonly ICloudViewerApp _viewer;
        /// <summary>
        /// The receiving end is whatever ExchangeInputChannel returns, not the transmission channel
        /// itself.
        /// </summary>
        private readonly IInputChannel _inputChannel;
        /// <summary>
        /// The publishing end is the transmission channel created in the constructor.
        /// </summary>
        private readonly IOutputChannel _outputChannel;
        /// <summary>
        /// Collects the subscription handles created in SubscribeToInputChannel. Nothing removes
        /// entries, and OnClosing disposes them all together.
        /// </summary>
        private List<IDisposable> _disposables = new List<IDisposable>();

        public App()
        {
            _viewer = CloudViewerFactory.Create();
            var transmissionChannel = TransmissionChannelFactory.Create();
            // The transmission channel must exist before this call, because the viewer receives it
            // here and returns the input side from it.
            _inputChannel = _viewer.ExchangeInputChannel(transmissionChannel);
            _outputChannel = transmissionChannel;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Subscriptions are registered before ShowViewer is called, so the handlers are
            // attached before the window is displayed.
            SubscribeToInputChannel();

            _viewer.OnClosingEvent += OnClosing;
            _viewer.ShowViewer();
        }

        private void SubscribeToInputChannel()
        {
            // Only the create subscription gets real error and completion handlers, and both show
            // a message box.
            _disposables.Add(_inputChannel
                .SubscribeToCreateMessage(
                         OnCreateEvent,
                         OnErrorEvent,
                         OnCompletedEvent));

            // The delete and ply-data subscriptions pass empty lambdas, so errors and completion
            // on those streams produce no visible effect.
            _disposables.Add(_inputChannel
              .SubscribeToDeleteMessage(
                         OnDeleteEvent,
                         _ => { },
                         () => { }
               ));

            _disposables.Add(_inputChannel
             .SubscribeToPlyDataMessage(
                        OnPlyData,
                        _ => { },
                        () => { }
              ));
        }

        private void OnCreateEvent(VertexesDto dto)
        {
            // Each vertex becomes one formatted string. For example, a vertex at (1, 2, 3) becomes
            // "X:1 Y:2 Z:3". string.Format without a provider uses the current culture to format
            // the numbers.
            var lines = dto.Vertexes.Select(e => string.Format("X:{0} Y:{1} Z:{2}", e.X, e.Y, e.Z));
            // Aggregate joins the strings with single spaces, so two vertices give "X:1 Y:2 Z:3
            // X:4 Y:5 Z:6". On an empty Vertexes array, Aggregate without a seed throws
            // InvalidOperationException. Calling ToList on the joined string yields a List of its
            // characters, and the result stays local to this method.
            var content = lines.Aggregate((cur, next) => cur + " " + next).ToList();
        }

        private void OnDeleteEvent(IdentifiersDto dto)
        {
        }

        private void OnPlyData(VertexShiftDto dto)
        {
        }

        private void OnErrorEvent(Exception exception)
        {
            // Only the exception's Message is shown, without its type or stack trace.
            MessageBox.Show("OnError Event Message: " + exception.Message);
        }

        private void OnCompletedEvent()
        {
            MessageBox.Show("OnCompleted Event");
        }

        private bool OnClosing()
        {
            // Disposes each subscription handle, in the order the handles were added.
            _disposables.ForEach(e => e.Dispose());
            // Always returns true to the viewer's closing event, whatever happened during
            // disposal.
            return true;
        }

        private void PublishExtractPoints()
        {
            // Sends two vertices as Axis, both with Z = 0, along with a Width of 2.
            var dto = new ExtractedPointsDto()
            {
                Axis = new[] { new Vertex()
                {
                    X= 75.304,
                    Y= 398.597,
                    Z= 0,
                    },
                    new Vertex()
                    {
                    X=  115.138,
                    Y= 402.237,
                    Z=  0,
                    }},
                Width = 2f
            };

            _outputChannel.PublishExtractPoints(dto);
        }

        private void PublishCreate()
        {
            // Sends twelve fixed vertices with the colour R = 255, G = 255, B = 0. No Id is set
            // here, unlike in PublishModify.
            var dto = new VertexesDto
            {
                Vertexes = new[]{new Vertex()
                {
                    X = -275.231140,
                    Y = -73.24864,
                    Z = -56.683460
                }, new Vertex()
                {
                    X = -269.295746,
                    Y = -67.4794846,
                    Z = -56.3000641
                }, new Vertex()
                {
                    X = -264.601257,
                    Y = -62.853447,
                    Z = -56.106160
                }, new Vertex()
                {
                    X = -257.972565,
                    Y = -62.3507652,
                    Z = -55.372757
                }, new Vertex()
                {
                    X = -246.811000,
                    Y = -61.6614952,
                    Z = -52.413550
                }, new Vertex()
                {
                    X = -247.795761,
                    Y = -54.543070,
                    Z = -49.794340
                }, new Vertex()
                {
                    X = -246.826900,
                    Y = -49.8225365,
                    Z = -49.242990
                }, new Vertex()
                {
                    X = -248.739914,
                    Y = -38.7511139,
                    Z = -53.3991165
                }, new Vertex()
                {
                    X = -243.126300,
                    Y = -33.673570,
                    Z = -54.2042542
                }, new Vertex()
                {
                    X = -227.629013,
                    Y = -45.5405731,
                    Z = -48.149280
                }, new Vertex()
                {
                    X = -218.484634,
                    Y = -48.367770,
                    Z = -51.75632
                }, new Vertex()
                {
                    X = -209.939911,
                    Y = -60.6689568,
                    Z = -53.712738
                }},
                Color = new VertexesColor
                {
                    R = 255,
                    G = 255,
                    B = 0
                }
            };

            _outputChannel.PublishCreateMessage(dto);
        }

        private void PublishCreateSection()
        {
            // Sends the same two points used in PublishExtractPoints, but as a section message.
            // Color and Id are left at their defaults.
            var dto = new VertexesDto
            {
                Vertexes = new[]{new Vertex()
                {
                    X= 75.304,
                    Y= 398.597,
                    Z= 0
                },new Vertex()
                {
                    X= 115.138,
                    Y= 402.237,
                    Z=0
                }}
            };

            _outputChannel.PublishCreateSectionMessage(dto);
        }

        private void PublishDelete()
        {
            // Requests deletion of the identifiers 6, 7 and 8 in a single message.
            var dto = new IdentifiersDto()
            {
                Identifiers = new[]{ new IdentifierDto()
                {
                    Id= 6
                }, new IdentifierDto()
                {
                    Id= 7
                }, new IdentifierDto()
                {
                    Id= 8
                }}
            };
            _outputChannel.PublishDeleteMessage(dto);
        }

        private void PublishModify()
        {
            // Uses the same twelve vertices as PublishCreate, but sets Id = 2 and changes the blue
            // component to 128, so the message targets an existing item.
            var dto = new VertexesDto
            {
                Id = 2,
                Vertexes = new[]{new Vertex()
                {
                    X = -275.231140,
                    Y = -73.24864,
                    Z = -56.683460
                }, new Vertex()
                {
                    X = -269.295746,
                    Y = -67.4794846,
                    Z = -56.3000641
                }, new Vertex()
                {
                    X = -264.601257,
                    Y = -62.853447,
                    Z = -56.106160
                }, new Vertex()
                {
                    X = -257.972565,
                    Y = -62.3507652,
                    Z = -55.372757
                }, new Vertex()
                {
                    X = -246.811000,
                    Y = -61.6614952,
                    Z = -52.413550
                }, new Vertex()
                {
                    X = -247.795761,
                    Y = -54.543070,
                    Z = -49.794340
                }, new Vertex()
                {
                    X = -246.826900,
                    Y = -49.8225365,
                    Z = -49.242990
                }, new Vertex()
                {
                    X = -248.739914,
                    Y = -38.7511139,
                    Z = -53.3991165
                }, new Vertex()
                {
                    X = -243.126300,
                    Y = -33.673570,
                    Z = -54.2042542
                }, new Vertex()
                {
                    X = -227.629013,
                    Y = -45.5405731,
                    Z = -48.149280
                }, new Vertex()
                {
                    X = -218.484634,
                    Y = -48.367770,
                    Z = -51.75632
                }, new Vertex()
                {
                    X = -209.939911,
                    Y = -60.6689568,
                    Z = -53.712738
                }},
                Color = new VertexesColor
                {
                    R = 255,
                    G = 255,
                    B = 128
                }
            };
            _outputChannel.PublishModifyMessage(dto);
        }
    }
}
