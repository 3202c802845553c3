/*
 * Command that has a sender, an integer message id and a message timestamp.
 */
namespace Witness.Canary.Common.Interfaces
{
    using System;

    public interface IICD001Command : ISender
    {
        int MsgId { get; set; }

        DateTime MsgTimeStamp { get; set; }
    }
}
