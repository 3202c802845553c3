/*
 * Stands in for SPxNative, the third-party radar display library that SPxApi
 * (004_WitnessFrameworkCommon/src/SPx/SPxApi.cs) calls, which is not available here.
 * A small stand-in written for this repository from SPxApi's declarations: it exports the
 * 14 entry points (cdecl, strings as char*, bool as a 4-byte int 1/0) and records which
 * trackers are initialised, so that SPxInit and SPxClose are coherent. It renders nothing
 * and opens no network connection.
 */
#include <stddef.h>

#define SPX_MAX_TRACKERS 64

#define SPX_EXPORT __attribute__((visibility("default")))

/* A tracker between SPxInit and SPxClose. */
typedef struct
{
    int inUse;
    int trackerId;
} SPxTracker;

static SPxTracker trackers[SPX_MAX_TRACKERS];

static SPxTracker *Find( int trackerId )
{
    int i;
    for ( i = 0; i < SPX_MAX_TRACKERS; i++ )
    {
        if ( trackers[i].inUse && trackers[i].trackerId == trackerId )
        {
            return &trackers[i];
        }
    }
    return NULL;
}

/* Records the tracker. Fails (0) if it is already initialised or no slot is free. */
SPX_EXPORT int SPxInit( int trackerId, int updateInterval, void *hWnd, int range, int azimuths, double radarX, double radarY )
{
    int i;
    /* Nothing is rendered, so the display settings are not kept. */
    if ( Find( trackerId ) != NULL )
    {
        return 0;
    }
    for ( i = 0; i < SPX_MAX_TRACKERS; i++ )
    {
        if ( !trackers[i].inUse )
        {
            trackers[i].inUse = 1;
            trackers[i].trackerId = trackerId;
            return 1;
        }
    }
    return 0;
}

/* Forgets the tracker. Fails (0) for a tracker that is not initialised. */
SPX_EXPORT int SPxClose( int trackerId )
{
    SPxTracker *t = Find( trackerId );
    if ( t == NULL )
    {
        return 0;
    }
    t->inUse = 0;
    return 1;
}

/* Nothing is rendered and no network connection is opened, so the other calls do nothing. */

SPX_EXPORT void SPxShowState( int trackerId, const char *fileName )
{
    /* Nothing is rendered, so there is no state picture to write. */
}

SPX_EXPORT void SPxSetView( int trackerId, double x, double y, double width, double height )
{
}

SPX_EXPORT void SPxStartNetwork( int trackerId )
{
}

SPX_EXPORT void SPxStopNetwork( int trackerId )
{
}

SPX_EXPORT void SPxSetNetworkAddress( int trackerId, const char *serverIp, int serverPort )
{
}

SPX_EXPORT void SPxSetRadarColour( int trackerId, unsigned char red, unsigned char green, unsigned char blue )
{
}

SPX_EXPORT void SPxSetRadarColourLUT( int trackerId )
{
}

SPX_EXPORT void SPxSetFade( int trackerId, unsigned char fadeType, unsigned short fadeRate )
{
}

SPX_EXPORT void SPxShowRadar( int trackerId, unsigned char state )
{
}

SPX_EXPORT void SPxSetRadarOffset( int trackerId, double degrees )
{
}

SPX_EXPORT void SPxSetRadarBright( int trackerId, unsigned char level )
{
}

SPX_EXPORT void SPxSetRadarPosition( int trackerId, double x, double y )
{
}
