/*
 * Turns an incoming ICD001 XML command into a change on the shared plugin server, and returns an
 * XML CommandReport as the reply. Parse chooses the command class by the root element's local name
 * and deserialises it with XmlSerializer. If the command carries a Sender, Parse checks it against
 * the connection's IP, then calls the matching Update helper. A report starts as MsgId 0 with
 * Failure, and it becomes Success only when every step passes. Exceptions and progress notes leave
 * only through the OnReportMessage event, so listeners must attach before Parse runs.
 */
using System;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using EventArgs = Witness.Framework.Interfaces.EventArgs;

namespace Witness.Plugin.ICD001Interface.Commands
{
    public class CommandParser : ICommandParser
    {

        #region Events

        public event EventHandler<EventArgs.OnTextMessageEventArgs> OnReportMessage;

        #endregion Events

        #region Private fields

        private readonly ICanaryPluginServer _server;
        private readonly string _pluginName;

        #endregion Private fields

        #region Constructors

        public CommandParser(ICanaryPluginServer server, string pluginName)
        {
            _server = server;
            _pluginName = pluginName;
        }

        #endregion Constructors

        #region Public methods

        public XDocument Parse(XDocument xml, string clientIpAddress)
        {
            // A null result is returned only here. Every other path, including exceptions, returns
            // a report document.
            if (xml == null || xml.Root == null) 
                return null;

            // Each early break below leaves this Failure status in place. An unrecognised root
            // name, a failed sender check or a refused update therefore all reply Failure. MsgId
            // stays 0 when no branch produced a command.
            var report = new CommandReport(0, CommandStatus.Failure);

            try
            {
                // Only the local name is compared here. The namespace is checked later by
                // XmlSerializer, which throws InvalidOperationException for a root that does not
                // match the type's XmlRoot, and the catch below handles that.
                switch (xml.Root.Name.LocalName)
                {
                    case "TrackerCommand":
                        {
                            TrackerCommand command = DeserialiseMessage<TrackerCommand>(xml);
                            if (command != null)
                            {
                                // The id is copied before any validation, so a rejected command is
                                // still answered with its own MsgId.
                                report.MsgId = command.MsgId;

                                // A little paranoia. Some clients may
                                // send the sender element. check if
                                // this happens and validate sender.
                                if (command.Sender != null &&
                                    !CheckSender(report, command, clientIpAddress))
                                    break;

                                // This returns false when the server is not connected, the tracker
                                // id is unknown, or the command type or payload does not fit.
                                // Those refusals are not logged.
                                if (!UpdateTracker(command, clientIpAddress))
                                    break;

                                ReportMessage(string.Format("Message ID: {0} tracker command received.", command.MsgId),
                                    Witness.Framework.Interfaces.Enums.LogLevel.Info);

                                report.Status = CommandStatus.Success;
                            }
                        }
                        break;

                    case "TrackCommand":
                        {
                            TrackCommand command = DeserialiseMessage<TrackCommand>(xml);
                            if (command != null)
                            {
                                report.MsgId = command.MsgId;

                                // A little paranoia. Some clients may
                                // send the sender element. check if
                                // this happens and validate sender.
                                if (command.Sender != null &&
                                    !CheckSender(report, command, clientIpAddress))
                                    break;

                                // This returns false when the server is not connected or the
                                // payload is not an update payload.
                                if (!UpdateTrack(command, clientIpAddress))
                                    break;

                                ReportMessage(string.Format("Message ID: {0} track command received.", command.MsgId),
                                    Witness.Framework.Interfaces.Enums.LogLevel.Info);

                                report.Status = CommandStatus.Success;
                            }
                        }
                        break;

                    case "CameraCommand":
                        {
                            CameraCommand command = DeserialiseMessage<CameraCommand>(xml);
                            if (command != null)
                            {
                                report.MsgId = command.MsgId;

                                // A little paranoia. Some clients may
                                // send the sender element. check if
                                // this happens and validate sender.
                                if (command.Sender != null &&
                                    !CheckSender(report, command, clientIpAddress))
                                    break;

                                // Unknown camera command types are logged as errors inside
                                // UpdateCameraMode, unlike the tracker and track refusals.
                                if (!UpdateCameraMode(command, clientIpAddress))
                                    break;

                                ReportMessage(string.Format("Message ID: {0} camera command received.", command.MsgId),
                                    Witness.Framework.Interfaces.Enums.LogLevel.Info);

                                report.Status = CommandStatus.Success;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The report keeps whatever MsgId and Status it had when the exception was thrown.
                // For example, a failure inside an Update helper still replies with the request's
                // MsgId and Failure.
                ReportMessage("CommandParser: " + ex.Message, LogLevel.Error);
            }
            // Every branch, including the catch, falls through to here, so the caller gets exactly
            // one reply document per non-empty input.
            return report.ToXMLDocument();
        }

        #endregion Public methods

        #region Private helpers

        /// <summary>
        /// A new serializer for T is built on each call, and it reads straight from the XNode.
        /// Attribute values that cannot be converted, such as a non-numeric MsgId, make Deserialize
        /// throw into Parse's catch.
        /// </summary>
        private static T DeserialiseMessage<T>(XNode xml)
        {
            using (XmlReader reader = xml.CreateReader())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// The received Sender is copied onto the reply before the comparison, so the report echoes
        /// it whether or not the check passes.
        /// </summary>
        private bool CheckSender(ISender ack, IICD001Command command, string clientIpAddress)
        {
            Sender sender = ((ISender)command).Sender;
            ack.Sender = sender;

            // TryParse leaves an address null when the text cannot be parsed, including a null
            // NetworkAddress, and that null fails the check below.
            IPAddress senderIpAddress, clientIp;
            IPAddress.TryParse(sender.NetworkAddress, out senderIpAddress);
            IPAddress.TryParse(clientIpAddress, out clientIp);

            // The addresses are compared in their parsed text form, so "::1" and "0:0:0:0:0:0:0:1"
            // match. An IPv4 address and its IPv4-mapped IPv6 form do not match, because their
            // text differs.
            if (senderIpAddress == null || clientIp == null ||
                senderIpAddress.ToString() != clientIp.ToString())
            {
                ReportMessage(string.Format("Message ID: {0} tracker command received with invalid IP {1} vs {2}",
                    command.MsgId, sender.NetworkAddress, clientIpAddress), Witness.Framework.Interfaces.Enums.LogLevel.Info);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds the tracker by TrackerId in the server's list, stamps the editor IP, the UTC time
        /// and this plugin as the source, then applies the command. Each accepted case pushes the
        /// whole tracker back through _server.UpdateTracker.
        /// </summary>
        private bool UpdateTracker(TrackerCommand trackerCommand, string clientIp)
        {
            if (!_server.IsPiccadillyConnected)
                return false;

            ITracker tracker = _server.Trackers.FirstOrDefault(t => t.Id == trackerCommand.TrackerId);
            if (tracker == null)
                return false;

            tracker.EditedBy = clientIp;
            tracker.EditedTime = DateTime.UtcNow;
            tracker.Source = _pluginName;

            switch (trackerCommand.CommandType)
            {
                case TrackerCommandType.HideTracks:
                    tracker.ShowTracks = false;
                    _server.UpdateTracker(tracker);
                    return true;


                case TrackerCommandType.ShowTracks:
                    tracker.ShowTracks = true;
                    _server.UpdateTracker(tracker);
                    return true;
                    
                
                case TrackerCommandType.MoveRadar:
                    // MoveRadar is the only case that needs a payload. A missing payload, or one
                    // of another type, refuses the command.
                    if (!(trackerCommand.Payload is TrackerCommandPayloadMove))
                        return false;
            
                    var movePayload = (TrackerCommandPayloadMove)trackerCommand.Payload;
                    // The latitude and longitude are converted to the Radar position type by
                    // GeoUtility.FromLatLong, with FrameworkGlobals.Origin as the reference.
                    tracker.Radar.Position = 
                        GeoUtility.FromLatLong(movePayload.Latitude, movePayload.Longitude, FrameworkGlobals.Origin);
                    tracker.RadarOffset = movePayload.Offset;
                    _server.UpdateTracker(tracker);
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Unlike UpdateTracker, this does not look the track up. It passes the UniqueId straight
        /// to the server inside a settings object.
        /// </summary>
        private bool UpdateTrack(TrackCommand trackCommand, string clientIpAddress)
        {
            if (!_server.IsPiccadillyConnected)
                return false;

            if (trackCommand.Payload == null)
                return false;

            if (!(trackCommand.Payload is TrackCommandPayloadUpdate)) 
                return false;

            var payload = trackCommand.Payload as TrackCommandPayloadUpdate;

            // UpdateMode, Flags and Severity arrive as plain ints and are cast to enums. A C# enum
            // cast does not check the range, so a value such as 99 is passed on as an undefined
            // member.
            var settings = new TrackUpdateSettings
            {
                UniqueId = trackCommand.UniqueId,
                UpdateMode = (TrackUpdateMode) payload.UpdateMode,
                Flags = (TrackFlags) payload.Flags,
                Tag = payload.Tag,
                Severity = (ThreatTypes) payload.Severity,
                Source = _pluginName,
                EditedBy = clientIpAddress
            };

            _server.UpdateTrack(settings);

            return true;
        }

        /// <summary>
        /// Only ManualOverride is handled. The CameraId is sent to the server as given, without
        /// checking that the camera exists.
        /// </summary>
        private bool UpdateCameraMode(CameraCommand cameraCommand, string clientIpAddress)
        {
            if (!_server.IsPiccadillyConnected)
                return false;

            var commandType = cameraCommand.CommandType;
            switch (commandType)
            {
                case CameraCommandType.ManualOverride:
                    _server.UpdateCameraMode(cameraCommand.CameraId, CameraModes.ManualOverride);
                    ReportMessage(string.Format("Camera manual override received from IP: {0} for camera Id: {1}",
                        clientIpAddress, cameraCommand.CameraId), LogLevel.Debug);
                    return true;

                default:
                    ReportMessage("CommandType for camera update can't be found.", LogLevel.Error);
                    return false;
            }
            
        }

        /// <summary>
        /// When there are no subscribers the message is dropped. Parse and its helpers have no
        /// other logging path.
        /// </summary>
        private void ReportMessage(string msg, LogLevel level = LogLevel.Info)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage.Invoke(this, new EventArgs.OnTextMessageEventArgs(msg, level, false));
            }
        }

        #endregion Private helpers
    }
}
