/*
 * Event arguments holding one text value, left null by the parameterless constructor.
 */
using System;

namespace Witness.Framework.Common.Events
{
	public class OnTextEventArgs : EventArgs
	{
		public string Text { get; private set; }

		public OnTextEventArgs()
		{
		}

		public OnTextEventArgs(string text)
		{
			Text = text;
		}
	}
}
