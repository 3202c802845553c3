/*
 * Holds the Canary module settings; the constructor assigns the same fixed GUID to UniqueId every
 * time.
 */
using System;
using Witness.Framework.Core.Common;

namespace Witness.Framework.Common.Settings
{
    public class CanarySettings : BaseSettings
    {
        public Guid UniqueId { get; set; }

        public CanarySettings()
        {
            ModuleName = "Canary";
            UniqueId = new Guid( "710E8979-EFFB-4D2D-94D4-205AA4BD0EAE" );
        }
    }
}
