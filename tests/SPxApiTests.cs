using System;
using Witness.Framework.Common.SPx;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Job L11: SPxApi's calls run against the SPxNative stand-in (stubs/SPxNative, libSPxNative.so).
    /// </summary>
    public class SPxApiTests
    {
        private const int TrackerId = 11;

        private static bool Init(SPxApi api)
        {
            return api.Init(TrackerId, 100, IntPtr.Zero, 5000, 2048, 0.0, 0.0);
        }

        [Fact]
        public void InitConfigureShowAndCloseRunAgainstTheNativeLibrary()
        {
            var api = new SPxApi();

            Assert.True(Init(api));
            api.SetNetworkAddress(TrackerId, "127.0.0.1", 4379);
            api.StartNetwork(TrackerId);
            api.ShowRadar(TrackerId, ShowRadarState.Show);
            api.Close(TrackerId);

            // Close released the tracker, so it can be initialised again.
            Assert.True(Init(api));
            api.Close(TrackerId);
        }
    }
}
