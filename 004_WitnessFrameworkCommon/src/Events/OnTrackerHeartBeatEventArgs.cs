/*
 * Heartbeat event arguments identifying the source by an integer id.
 */
using System;

namespace Witness.Framework.Common.Events
{
	public class OnTrackerHeartBeatEventArgs : EventArgs
	{
		public int Id { get; private set; }

		public OnTrackerHeartBeatEventArgs(int id)
		{
			Id = id;
		}
	}
}
