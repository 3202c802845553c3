/*
 * Named video viewer settings: camera, plugin name, network address and port, video id, and a
 * Top/Left/Width/Height rectangle held as doubles.
 */
namespace Witness.Framework.Interfaces
{
    public interface IVideoViewerConfig : IWitnessObject
    {
        int CameraId { get; set; }

        string PluginName { get; set; }

        string Address { get; set; }

        int Port { get; set; }

        int VideoId { get; set; }

        double Top { get; set; }

        double Left { get; set; }

        double Width { get; set; }

        double Height { get; set; }
    }
}
