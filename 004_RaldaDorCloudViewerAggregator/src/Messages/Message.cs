/*
 * Envelope pairing a MessageType with its Dto payload; the type and payload reference are fixed at
 * construction.
 */
using System;
using RaldaDor.CloudViewerAggregator.Dtos;

namespace RaldaDor.CloudViewerAggregator.Messages
{
    public class Message
    {
        private readonly MessageType _type;
        private readonly Dto        _dto;

        /// <summary>
        /// Subscribers match on equality with this value, so a new member is received only by
        /// subscriptions made with that member.
        /// </summary>
        public enum MessageType
        {
            Create,
            CreateSection,
            Delete,
            Modify,
            PlyData,
            ExtractPoints
        }

        public MessageType Type => _type;
        public Dto        Dto  => _dto;

        /// <summary>
        /// Neither argument is checked, and the dto is stored as given.
        /// </summary>
        public Message(MessageType type, Dto dto)
        {
            _type = type;
            _dto  = dto;
        }
    }
}
