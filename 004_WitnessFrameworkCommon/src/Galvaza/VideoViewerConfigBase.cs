/*
 * Plain settings for one video viewer: camera, plugin, network address and port, video id,
 * on-screen position and size, plus object id and name. The constructor defaults VideoId to 1.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    public class VideoViewerConfigBase : IVideoViewerConfig, IWitnessObject, ICloneable
    {
        public int CameraId { get; set; }
        public string PluginName { get; set; }
        public string Address { get; set; }
        public int Port { get; set; }
        public int VideoId { get; set; }
        public double Top { get; set; }
        public double Left { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public VideoViewerConfigBase()
        {
            VideoId = 1;
        }
        public int ObjectId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// MemberwiseClone gives a shallow copy, which is enough here because every member is a
        /// value or an immutable string.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone() as VideoViewerConfigBase;
        }
    }
}
