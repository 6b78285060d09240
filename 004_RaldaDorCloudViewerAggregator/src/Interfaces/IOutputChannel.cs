/*
 * Publish side of a channel: one method per message type taking its payload, plus methods that
 * pass on an exception or a completion signal.
 */
using System;
using RaldaDor.CloudViewerAggregator.Dtos;

namespace RaldaDor.CloudViewerAggregator.Interfaces
{
    public interface IOutputChannel
    {
        void PublishCreateMessage(VertexesDto dto);
        void PublishCreateSectionMessage(VertexesDto dto);
        void PublishDeleteMessage(IdentifiersDto dto);
        void PublishModifyMessage(VertexesDto dto);
        void PublishPlyData(VertexShiftDto dto);
        void PublishExtractPoints(ExtractedPointsDto dto);
        void PublishError(Exception exception);
        void PublishCompleted();
    }
}
