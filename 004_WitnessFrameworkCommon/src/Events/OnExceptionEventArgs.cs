/*
 * Text message arguments whose level is always Error; ErrorException is assigned separately after
 * construction.
 */
using System;

using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Events
{
	public class OnExceptionEventArgs : OnTextMessageEventArgs
	{
		public Exception ErrorException { get; set; }

		public OnExceptionEventArgs(string message)
			: base(message, LogLevel.Error)
		{
		}
	}
}
