/*
 * Module configuration that adds two int timing settings, SweepTime and ExpireTime.
 */
using System;
using Witness.Framework.Interfaces;
namespace Witness.Framework.Interfaces
{
    public interface ICanaryModule : IModuleConfig, IAuditable, IObjectBase, ICloneable
    {
        int SweepTime { get; set; }

        int ExpireTime { get; set; }
    }
}
