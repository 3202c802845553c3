using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.SPx
{
    /// <summary>
    /// Managed wrapper over the SPxNative library. Each call is passed straight through with the
    /// given tracker id, using the cdecl calling convention.
    /// </summary>
    public class SPxApi
    {
        private const string SPxNative = "SPxNative";
        private bool _initialized;
        public static event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        /// <summary>
        /// SetLastError is set on these imports, so Marshal.GetLastWin32Error can be read after a
        /// call.
        /// </summary>
        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxInit", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool SPxInit( int trackerId, int updateInterval, IntPtr hWnd, int range, int azimuths, double radarX, double radarY );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxClose", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool SPxClose( int trackerId );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxShowState", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxShowState( int trackerId, string fileName );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxSetView", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxSetView( int trackerId, double x, double y, double width, double height );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxStartNetwork", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxStartNetwork( int trackerId );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxStopNetwork", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxStopNetwork( int trackerId );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxSetNetworkAddress", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxSetNetworkAddress( int trackerId, String serverIp, int serverPort );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxSetRadarColour", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxSetRadarColour( int trackerId, byte red, byte green, byte blue );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxSetRadarColourLUT", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxSetRadarColourLUT( int trackerId );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxSetFade", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxSetFade( int trackerId, byte fadeType, ushort fadeRate );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxShowRadar", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxShowRadar( int trackerId, byte state );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxSetRadarOffset", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxSetRadarOffset( int trackerId, double degrees );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxSetRadarBright", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxSetRadarBright( int trackerId, byte level );

        [DllImport(SPxNative, SetLastError = true, EntryPoint = "SPxSetRadarPosition", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SPxSetRadarPosition( int trackerId, double x, double y );

        /// <summary>
        /// The flag is set before the native call and regardless of its result, so Close will still
        /// call SPxClose after a failed init.
        /// </summary>
        public bool Init( int trackerId, int updateInterval, IntPtr hWnd, int range, int azimuths, double radarX, double radarY )
        {
            _initialized = true;
            return SPxInit( trackerId, updateInterval, hWnd, range, azimuths, radarX, radarY );
        }

        /// <summary>
        /// Sets the visible part of the scene in terms of pixels, using the provided
        /// Size and Point data (based on System.Drawing).
        /// </summary>
        /// <param name="trackerId"> ID of the tracker plugin instance</param>
        /// <param name="centre">The centre of the view in terms of screen co-ordinates</param>
        /// <param name="width">The width of the view in terms of screen co-ordinates</param>
        /// <param name="height">The height of the view in terms of screen co-ordinates</param>
        public void SetView( int trackerId, Point centre, double width, double height )
        {
            // Point holds integers, which are widened to double here.
            SetView( trackerId, centre.X, centre.Y, width, height );
        }

        /// <summary>
        /// Sets the visible part of the scene in terms of pixels, using the provided
        /// screen co-ordinates
        /// </summary>
        /// <param name="trackerId"> ID of the tracker plugin instance</param>
        /// <param name="x">The centre of the view in terms of X co-ordinates</param>
        /// <param name="y">The centre of the view in terms of Y co-ordinates</param>
        /// <param name="width">The width of the view in terms of screen co-ordinates</param>
        /// <param name="height">The height of the view in terms of screen co-ordinates</param>
        public void SetView( int trackerId, double x, double y, double width, double height )
        {
            SPxSetView( trackerId, x, y, width, height );
        }

        /// <summary>
        /// Does nothing unless Init was called first. The flag is cleared afterwards, so a second
        /// Close is a no-op.
        /// </summary>
        public void Close( int trackerId )
        {
            if ( !_initialized )
            {
                return;
            }
            SPxClose( trackerId );
            _initialized = false;
        }

        public void ShowState( int trackerId, string fileName )
        {
            SPxShowState( trackerId, fileName );
        }

        public void StartNetwork( int trackerId )
        {
            SPxStartNetwork( trackerId );
        }

        public void StopNetwork( int trackerId )
        {
            SPxStopNetwork( trackerId );
        }

        public void SetNetworkAddress( int trackerId, String serverIp, int serverPort )
        {
            SPxSetNetworkAddress( trackerId, serverIp, serverPort );
        }

        public void SetRadarColour( int trackerId, byte red, byte green, byte blue )
        {
            SPxSetRadarColour( trackerId, red, green, blue );
        }

        public void SetRadarColourLUT( int trackerId )
        {
            SPxSetRadarColourLUT( trackerId );
        }

        public void SetFade( int trackerId, byte fadeType, ushort fadeRate )
        {
            SPxSetFade( trackerId, fadeType, fadeRate );
        }

        public void ShowRadar( int trackerId, ShowRadarState state )
        {
            // The native side takes the enum's underlying value as a byte, so ShowRadarState
            // values must fit in 0 to 255.
            SPxShowRadar( trackerId, (byte)state );
        }

        public void SetRadarOffset( int trackerId, double degrees )
        {
            SPxSetRadarOffset( trackerId, degrees );
        }

        public void SetRadarBright( int trackerId, byte level )
        {
            SPxSetRadarBright( trackerId, level );
        }

        public void SetRadarPosition( int trackerId, double x, double y )
        {
            SPxSetRadarPosition( trackerId, x, y );
        }

        /// <summary>
        /// Publishes a numeric code as a decimal string at FINE level. The sender is null because
        /// the event is static.
        /// </summary>
        private static void ReportMessage( int msg )
        {
            if ( OnReportMessage != null )
            {
                OnReportMessage( null, new OnTextMessageEventArgs( msg.ToString( "D" ), LogLevel.Debug, false ) );
            }
        }
    }
}
