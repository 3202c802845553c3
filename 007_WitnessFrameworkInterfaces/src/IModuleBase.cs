#region References

using System;

using Witness.Framework.Interfaces.EventArgs;

#endregion References

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// ModuleBase
    /// </summary>
    public interface IModuleBase : IProcess
    {
        /// <summary>
        /// Event module sends messages for reporting
        /// </summary>
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;
    }
}
