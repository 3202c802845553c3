/*
 * Contract for turning a received XML document and the sender's IP address into a result XML
 * document, with text reports raised through an event.
 */
using System;
using System.Xml.Linq;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Plugin.ICD001Interface.Commands
{
    public interface ICommandParser
    {
           event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        XDocument Parse(XDocument xml, string clientIpAddress);
    }
}
