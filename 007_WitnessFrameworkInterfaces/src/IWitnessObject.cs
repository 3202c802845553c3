/*
 * Cloneable object contract giving each implementer an int ObjectId and a Name.
 */
using System;

namespace Witness.Framework.Interfaces
{
    public interface IWitnessObject : ICloneable
    {
        int ObjectId { get; set; }

        string Name { get; set; }
    }
}
