/*
 * Holds a named size band with integer minimum and maximum bounds.
 */
using Witness.Framework.Interfaces;


namespace Witness.Framework.Common.Galvaza
{
	public class SizeClassification : ISizeClassification
	{
		public string ClassificationName { get; set; }
		public int MinSize { get; set; }
		public int MaxSize { get; set; }
	}
}
