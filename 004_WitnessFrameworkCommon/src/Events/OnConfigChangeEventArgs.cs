/*
 * Event arguments with no data, signalling only that configuration changed.
 */
using System;

namespace Witness.Framework.Common.Events
{
	public class OnConfigChangeEventArgs : EventArgs
	{}
}
