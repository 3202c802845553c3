using System;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// defines a command used to immediately affect sensor behaviour, eg change output signal level or go to standby
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Time the command was sent; Recieved holds the time it arrived.
        /// </summary>
        DateTime Sent { get; set; }

        /// <summary>
        /// Gets or sets the command id.
        /// </summary>
        /// <value>
        /// The command id.
        /// </value>
        int CommandId { get; set; }

        /// <summary>
        /// Gets or sets the parameter 1.
        /// </summary>
        /// <value>
        /// The parameter 1.
        /// </value>
        int Data1 { get; set; }

        /// <summary>
        /// Gets or sets the parameter 2.
        /// </summary>
        /// <value>
        /// The parameter 2.
        /// </value>
        int Data2 { get; set; }

        /// <summary>
        /// Data1 to Data4 are integer parameters whose meaning depends on CommandId.
        /// </summary>
        int Data3 { get; set; }

        int Data4 { get; set; }

        int SendReply { get; set; }

        ICommandPayload Data { get; set; }

        ICommandSender Sender { get; set; }

        DateTime Recieved { get; set; }

        /// <summary>
        /// Checks the command before it is acted on.
        /// </summary>
        bool Validate();
    }
}
