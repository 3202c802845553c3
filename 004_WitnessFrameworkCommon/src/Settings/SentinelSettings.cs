/*
 * Holds the Sentinel module settings, including a nested image server block. SentinelSettings
 * gives non-null defaults for the viewer position list and the image server, so callers can use
 * them without null checks. SecurityId starts null and SentinelGuid starts as Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Common;
using YAXLib;

namespace Witness.Framework.Common.Settings
{
    /// <summary>
    /// Image server defaults are port 8090 and a 250 ms frame period, with Enabled left false.
    /// </summary>
    public class SentinelImageServer
    {
        public SentinelImageServer()
        {
            FramePeriodMs = 250;
            Port = 8090;
        }

        public bool Enabled { get; set; }
        public int Port { get; set; }
        /// <summary>
        /// A period of 250 ms works out to 4 frames per second.
        /// </summary>
        public int FramePeriodMs { get; set; }
    }

    public class SentinelSettings : BaseSettings
    {
        public bool LogonRequired { get; set; }

        public bool AutoDiscovery { get; set; }

        public bool IntegratedSecurity { get; set; }

        public string LastLoggedInUserName { get; set; }

        public string SecurityId { get; set; }

        public Guid SentinelGuid { get; set; }

        public SentinelImageServer ImageServer { get; set; }

        /// <summary>
        /// XmlSerializer writes each entry of this list as a VideoViewerPosition element.
        /// </summary>
        [XmlArrayItem( "VideoViewerPosition" )]
        public List<VideoViewerPosition> VideoViewerPositions { get; set; }

        public SentinelSettings()
        {
            ModuleName = "Galvaza Sentinel";
            LogonRequired = true;
            VideoViewerPositions = new List<VideoViewerPosition>();
            IntegratedSecurity = true;
            LastLoggedInUserName = string.Empty;
            SecurityId = null;
            SentinelGuid = Guid.Empty;
            ImageServer = new SentinelImageServer();
        }
    }
}
