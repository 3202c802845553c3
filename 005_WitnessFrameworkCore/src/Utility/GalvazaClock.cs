/*
 * Supplies the current local and UTC times from the system clock through IClock.
 */
using System;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Core.Utility
{
	public class GalvazaClock : IClock
	{
		public DateTime Now
		{
			get { return DateTime.Now; }
		}

		public DateTime UtcNow
		{
			get { return DateTime.UtcNow; }
		}
	}
}
