/*
 * Event arguments carrying no data; the event itself is the signal.
 */
using System;

namespace Witness.Framework.Common.Events
{
	public class OnNewStatusEventArgs : EventArgs
	{
		public OnNewStatusEventArgs()
		{}
	}
}
