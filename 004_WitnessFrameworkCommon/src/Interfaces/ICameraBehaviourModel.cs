/*
 * Contract for a model bound to one camera group; it accepts queued automatic commands, is driven
 * by a Tick callback and reports text messages.
 */
using System;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Interfaces
{
    public interface ICameraBehaviourModel
    {
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;
        ICameraGroup CameraGroup { get; }
        void Tick(object sender, object eventArgs);
        void QueueCommand(IAutoCameraCommand command);
    }
}
