/*
 * A process that takes tracks one at a time through AssessTrack and reports text messages by
 * event.
 */
using System;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    public interface IClassificationManager : IProcess
    {
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        void AssessTrack(ITrack track);
    }
}
