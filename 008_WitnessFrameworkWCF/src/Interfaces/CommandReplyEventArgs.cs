/*
 * Carries the outcome of an ICommand to event subscribers as a WCF data contract: the command
 * itself, its CommandResultStatus and a text message.
 */
#region

using System;
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

#endregion

namespace Witness.Framework.WCF.Interfaces
{
    [DataContract]
    public class CommandReplyEventArgs:System.EventArgs
    {
        [DataMember]
        public ICommand CommandInstr { get; private set; }

        [DataMember]
        public CommandResultStatus Result { get; private set; }

        [DataMember]
        public String Message { get; private set; }

        /// <summary>
        /// Stores the three arguments as given; none of them is checked for null.
        /// </summary>
        public CommandReplyEventArgs(ICommand command, CommandResultStatus result, String msg)
        {
            CommandInstr = command;
            Result = result;
            Message = msg;
        }
    }
}
