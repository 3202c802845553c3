/*
 * Defines serializable shapes for commands, senders, replies and payloads, plus a parser that
 * turns an HTTP request's query string into a CommandMessage. A Command carries a numeric
 * CommandId and four integer data slots. Validate checks those slots against ranges set for each
 * listed command and accepts any CommandId it does not list. Each Recieved timestamp, and the
 * reply's Message and Payload, are excluded from both XmlSerializer and YAXLib output, so they
 * exist only in memory. CommandMessage's request constructor catches every exception and falls
 * back to Home.
 */
using System;
using Witness.Framework.Interfaces;
using System.Xml.Serialization;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Scalar properties are written as XML attributes by both serializers, while Data and Sender
    /// are written as child elements.
    /// </summary>
    [Serializable]
    public class Command : ICommand
    {
        [XmlAttribute]
        [YAXAttributeForClass]
        public DateTime Sent { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int CommandId { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int Data1 { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int Data2 { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int Data3 { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int Data4 { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int SendReply { get; set; }
        
        [XmlElement]
        public ICommandPayload Data { get; set; }

        [XmlElement]
        public ICommandSender Sender { get; set; }

        /// <summary>
        /// Excluded from both serializers, so a deserialized Command holds the default DateTime
        /// here until code sets it.
        /// </summary>
        [YAXDontSerialize]
        [XmlIgnore]
        public DateTime Recieved { get; set; }
        

        /// <summary>
        /// Returns false at the first out-of-range slot for the four listed command types. It
        /// returns true otherwise, including for any unlisted CommandId whatever its data.
        /// </summary>
        public bool Validate()
        {
            switch (CommandId)
            {
                // Tilt to frame position
                case (int)CommandMessageTypes.CameraType.TiltToFramePosition:
                    // Data2 must be exactly 0 or 1; any other value, such as 2 or -1, fails.
                    if (Data2 < 0 || Data2 > 1)
                    {
                        return false;
                    }
                    break;
                // Set speed
                case (int)CommandMessageTypes.CameraType.Speed:
                    // For Speed, Data1 must be 0 or 1 and Data2 any non-negative value. Data1 = 1
                    // with Data2 = 0 passes, while Data1 = 2 fails.
                    if (Data1 < 0 || Data1 > 1)
                    {
                        return false;
                    }

                    if (Data2 < 0)
                    {
                        return false;
                    }
                    break;
                // Track until
                case (int)CommandMessageTypes.CameraType.SendCameraToTracking:
                    // Data1 may be 0, 1 or 2, and Data2 and Data3 must each be at least 1. Data1 =
                    // 0, Data2 = 1, Data3 = 0 is therefore rejected at the Data3 check.
                    if (Data1 < 0 || Data1 > 2)
                    {
                        return false;
                    }
                    if (Data2 < 1)
                    {
                        return false;
                    }
                    if (Data3 < 1)
                    {
                        return false;
                    }
                    break;
                // Recall Preset
                case (int)CommandMessageTypes.CameraType.PresetRecall:
                    // Data1 must be at least 1; 0 or any negative value is rejected.
                    if (Data1 < 1)
                    {
                        return false;
                    }
                    break;

            }
            return true;
        }

    }



    [Serializable]
    public class CommandSender : ICommandSender
    {
        [XmlAttribute]
        [YAXAttributeForClass]
        public string SenderId { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public string NetworkAddress { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int NetworkPort { get; set; }
    }

    /// <summary>
    /// Holds a concrete CommandSender rather than the interface, and keeps Message and Payload out
    /// of both serializers.
    /// </summary>
    [Serializable]
    public class CommandReply
    {
        [XmlAttribute]
        [YAXAttributeForClass]
        public DateTime Recieved { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public int CommandId { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public Witness.Framework.Interfaces.Enums.CommandResultStatus Status { get; set; }

        [XmlElement]
        public CommandSender Sender { get; set; }

        [XmlIgnore]
        [YAXDontSerialize]
        public string Message { get; set; }

        [XmlIgnore]
        [YAXDontSerialize]
        public System.Xml.Linq.XDocument Payload { get; set; }
    }

    /// <summary>
    /// Only the Area is carried, serialized as a child element.
    /// </summary>
    [Serializable]
    public class CommandPayload : ICommandPayload
    {
        [XmlElement]
        public IArea Area { get; set; }

        
    }

    /// <summary>
    /// Holds the values parsed from one HTTP request, with the listener context kept beside them.
    /// </summary>
    public class CommandMessage
    {
        public CommandMsgType CommandType { get; set; }
        public int Command { get; set; }
        public int CommandData { get; set; }
        public System.Net.HttpListenerContext Context { get; set; }

        
        public CommandMessage(){}
        /// <summary>
        /// A "go" parameter takes precedence; otherwise type, cmd and data must all be integers.
        /// "?type=1&amp;cmd=5&amp;data=2" gives CommandType 1, Command 5 and CommandData 2.
        /// "?go=activity" gives Activity, and a request with no query string gives Home.
        /// </summary>
        public CommandMessage(System.Net.HttpListenerContext context, System.Net.HttpListenerRequest request)
        {
            try
            {
                this.Context = context;
                if (request.QueryString.Count > 0)
                {
                    System.Collections.Specialized.NameValueCollection queryParameters = request.QueryString;
                    if (!string.IsNullOrEmpty(queryParameters.Get("go")))
                    {
                        // Any non-empty go value other than "activity" falls to Home.
                        switch (queryParameters.Get("go"))
                        {
                            case "activity":
                                CommandType = CommandMsgType.Activity;
                                break;
                            default:
                                CommandType = CommandMsgType.Home;
                                break;
                        }
                    }
                    else
                    {
                        // int.Parse throws on a missing or non-numeric value, and the catch turns
                        // that into Home. Fields parsed before the failing one keep their values,
                        // so "?type=1&cmd=5" ends with CommandType Home but Command 5.
                        CommandType = (CommandMsgType)int.Parse(queryParameters.Get("type"));
                        Command = int.Parse(queryParameters.Get("cmd"));
                        CommandData = int.Parse(queryParameters.Get("data"));
                    }

                }
                else
                {
                    CommandType = CommandMsgType.Home;
                }


            }
            catch (Exception)
            {
                // Context is assigned before anything can throw, so it is still set after a parse
                // failure.
                CommandType = CommandMsgType.Home;
            }
        }

    }
}
