/*
 * Carries the alarm that changed; Acknowledged is not set by the constructor and defaults to
 * false.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Events
{
	public class OnAlarmChangeEventArgs : EventArgs
	{
		public IAlarmInstance Alarm { get; set; }
		public bool Acknowledged { get; set; }

		public OnAlarmChangeEventArgs(IAlarmInstance alarm)
		{
			Alarm = alarm;
		}
	}
}
