/*
 * The reply to each parsed command. MsgId echoes the request, Status says whether the command was
 * applied, Received is the UTC time the report was created, and Sender is filled by the parser's
 * sender check.
 */
namespace Witness.Plugin.ICD001Interface.Commands
{
    using System;
    using System.Xml.Serialization;
    using Witness.Canary.Common.Common;
    using Witness.Canary.Common.Interfaces;

    [XmlRoot(Namespace = "ICDNAV001-CommandReport")]
    public class CommandReport : ISender
    {
        #region Constructors

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It leaves Received at
        /// DateTime.MinValue.
        /// </summary>
        public CommandReport()
        {
        }
        
        public CommandReport(int msgId, CommandStatus status)
        {
            MsgId = msgId;
            Status = status;
            Received = DateTime.UtcNow;
        }

        #endregion Constructors

        [XmlAttribute]
        public int MsgId { get; set; }

        [XmlAttribute]
        public CommandStatus Status { get; set; }

        [XmlAttribute]
        public DateTime Received { get; set; }

        [XmlElement]
        public Sender Sender { get; set; }
    }
}
