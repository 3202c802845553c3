/*
 * Text event arguments that also carry a MessageDataType, which is set only in the constructor.
 */
using Witness.Framework.Common.Events;

namespace Witness.Canary.Common.Interfaces
{
    public class OnMessageDataEventArgs : OnTextEventArgs
    {
        public MessageDataType MessageType { get; private set; }

        public OnMessageDataEventArgs(string text,MessageDataType msgType)
            : base(text)
        {
            MessageType = msgType;
        }
    }
}
