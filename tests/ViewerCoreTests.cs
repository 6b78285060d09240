/*
 * Exercises the transmission channel, the identifier generator and the PLY header reader on their
 * own, without building the viewer. Each channel test subscribes to chosen message kinds,
 * publishes, and checks what every handler received.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RaldaDor.CloudViewerAggregator.Dtos;
using RaldaDor.CloudViewerAggregator.Factories;
using RaldaDor.ClouldViewerDomain;
using RaldaDor.Ply.Factories;
using Xunit;

namespace Tests
{
    public class ViewerCoreTests
    {
        [Fact]
        public void V1_ChannelDeliversEachKindOnlyToItsSubscribers()
        {
            var channel = TransmissionChannelFactory.Create();
            var created = new List<int>();
            var deleted = new List<int>();
            // Each subscription takes handlers for a message, an error and completion, in that
            // order.
            channel.SubscribeToCreateMessage(d => created.Add(d.Id), e => { }, () => { });
            channel.SubscribeToDeleteMessage(d => deleted.Add(d.Identifiers[0].Id), e => { }, () => { });

            // The create message must not reach the delete subscriber, nor the reverse; each list
            // ends with exactly one value.
            channel.PublishCreateMessage(new VertexesDto { Id = 7 });
            channel.PublishDeleteMessage(new IdentifiersDto { Identifiers = new[] { new IdentifierDto { Id = 3 } } });

            Assert.Equal(new[] { 7 }, created);
            Assert.Equal(new[] { 3 }, deleted);
        }

        [Fact]
        public void V1_PayloadOfTheWrongClassReachesOnError()
        {
            var channel = TransmissionChannelFactory.Create();
            Exception error = null;
            // The cast reaches PublishMessage on the concrete channel, which lets a PlyData
            // message carry a VertexesDto; the PlyData subscriber then gets an
            // InvalidCastException in its error handler instead of a message.
            channel.SubscribeToPlyDataMessage(d => { }, e => error = e, () => { });
            ((RaldaDor.CloudViewerAggregator.Entities.TransmissionChannel)channel)
                .PublishMessage(new RaldaDor.CloudViewerAggregator.Messages.Message(
                    RaldaDor.CloudViewerAggregator.Messages.Message.MessageType.PlyData, new VertexesDto()));
            Assert.IsType<InvalidCastException>(error);
        }

        [Fact]
        public void V1_ErrorAndCompletionEndEveryKind()
        {
            var failing = TransmissionChannelFactory.Create();
            int errors = 0;
            failing.SubscribeToCreateMessage(d => { }, e => errors++, () => { });
            failing.SubscribeToModifyMessage(d => { }, e => errors++, () => { });
            // One published error reaches the error handler of every subscribed kind: create and
            // modify give 2.
            failing.PublishError(new Exception("x"));
            Assert.Equal(2, errors);

            var completing = TransmissionChannelFactory.Create();
            int completed = 0, received = 0;
            completing.SubscribeToExtractPointMessage(d => received++, e => { }, () => completed++);
            completing.SubscribeToCreateSectionMessage(d => received++, e => { }, () => completed++);
            // Completion reaches both subscribers, and the section message published afterwards
            // reaches neither handler, so received stays 0.
            completing.PublishCompleted();
            completing.PublishCreateSectionMessage(new VertexesDto());
            Assert.Equal(2, completed);
            Assert.Equal(0, received);
        }

        [Fact]
        public void V2_IdentifiersStartAndRewind()
        {
            var service = new DomainIdentifiersService();
            // Generation starts at the given value, 5 then 6; LastIdentifier holds the last one
            // handed out, and Reset rewinds to 5 rather than to zero.
            service.StartIdentifier(5);
            Assert.Equal(5, service.Generate());
            Assert.Equal(6, service.Generate());
            Assert.Equal(6, service.LastIdentifier);
            service.Reset();
            Assert.Equal(5, service.Generate());
        }

        [Fact]
        public void V3_GetMetadataReadsTheHeaderComments()
        {
            var file = Path.GetTempFileName();
            // The header declares zero vertices, so the file ends at end_header and only the
            // comment lines feed GetMetadata.
            File.WriteAllText(file, "ply\nformat ascii 1.0\ncomment refsys: EPSG:3003\ncomment geoid: ITALGEO05\n" +
                "comment shiftX: 1500000.25\ncomment shiftY: 5000000.5\ncomment shiftZ: -12\n" +
                "element vertex 0\nproperty float x\nend_header\n");
            double x = 0, y = 0, z = 0;
            string refSys = null, geoId = null;
            // Results come back through the ref parameters: the three shifts as numbers, and
            // refsys and geoid as the text after "refsys: " and "geoid: ".
            PlyFacadeFactory.Create().GetMetadata(file, ref x, ref y, ref z, ref refSys, ref geoId);
            Assert.Equal(new[] { 1500000.25, 5000000.5, -12 }, new[] { x, y, z });
            Assert.Equal("EPSG:3003", refSys);
            Assert.Equal("ITALGEO05", geoId);
        }
    }
}
