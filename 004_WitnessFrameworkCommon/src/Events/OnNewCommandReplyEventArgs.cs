/*
 * Pairs a command with its result status and message for reply events; all three are set once in
 * the constructor and are read-only from outside.
 */
using System;

using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Events
{

    public class OnNewCommandReplyEventArgs : EventArgs
    {
        public ICommand CommandInstr { get; private set; }
        public CommandResultStatus Result { get; private set; }
        public string Message { get; private set; }

        public OnNewCommandReplyEventArgs(ICommand command, CommandResultStatus result, string msg)
        {
            CommandInstr = command;
            Result = result;
            Message = msg;
        }
    }
}
