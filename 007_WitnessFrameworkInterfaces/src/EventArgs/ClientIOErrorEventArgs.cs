using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    /// <summary>
    /// An IO error on a client connection: the function it happened in and its message.
    /// </summary>
    public class ClientIOErrorEventArgs : System.EventArgs
    {
        public ClientIOErrorEventArgs(string source, string errMessage)
        {
            Source = source;
            ErrMessage = errMessage;
        }

        public string Source { get; private set; }

        public string ErrMessage { get; private set; }
    }
}
