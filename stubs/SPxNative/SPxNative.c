/*
 * Stands in for SPxNative, the third-party radar display library that SPxApi
 * (004_WitnessFrameworkCommon/src/SPx/SPxApi.cs) calls, which is not available here.
 * A small stand-in written for this repository from SPxApi's declarations: it exports the
 * 14 entry points (cdecl, strings as char*, bool as a 4-byte int 1/0) and keeps per-tracker
 * state so that calls are coherent. It renders nothing and opens no network connection.
 */
#include <string.h>

#define SPX_MAX_TRACKERS 64
#define SPX_MAX_ADDRESS 64

#if defined(_WIN32)
#define SPX_EXPORT __declspec(dllexport)
#else
#define SPX_EXPORT __attribute__((visibility("default")))
#endif

/* What the library remembers of one tracker between SPxInit and SPxClose. */
typedef struct
{
    int inUse;
    int trackerId;
    int updateInterval;
    void *hWnd;
    int range;
    int azimuths;
    double radarX, radarY;
    double viewX, viewY, viewWidth, viewHeight;
    int networkRunning;
    char serverIp[SPX_MAX_ADDRESS];
    int serverPort;
    unsigned char red, green, blue;
    int colourLut;
    unsigned char fadeType;
    unsigned short fadeRate;
    unsigned char showState;
    double offsetDegrees;
    unsigned char brightness;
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
    if ( Find( trackerId ) != NULL )
    {
        return 0;
    }
    for ( i = 0; i < SPX_MAX_TRACKERS; i++ )
    {
        if ( !trackers[i].inUse )
        {
            SPxTracker *t = &trackers[i];
            memset( t, 0, sizeof( *t ) );
            t->inUse = 1;
            t->trackerId = trackerId;
            t->updateInterval = updateInterval;
            t->hWnd = hWnd;
            t->range = range;
            t->azimuths = azimuths;
            t->radarX = radarX;
            t->radarY = radarY;
            t->red = t->green = t->blue = 255;
            t->brightness = 255;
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
    memset( t, 0, sizeof( *t ) );
    return 1;
}

/* The other calls update a known tracker and ignore an unknown one. */

SPX_EXPORT void SPxShowState( int trackerId, const char *fileName )
{
    /* Nothing is rendered, so there is no state picture to write. */
    (void)trackerId;
    (void)fileName;
}

SPX_EXPORT void SPxSetView( int trackerId, double x, double y, double width, double height )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->viewX = x;
        t->viewY = y;
        t->viewWidth = width;
        t->viewHeight = height;
    }
}

SPX_EXPORT void SPxStartNetwork( int trackerId )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->networkRunning = 1;
    }
}

SPX_EXPORT void SPxStopNetwork( int trackerId )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->networkRunning = 0;
    }
}

SPX_EXPORT void SPxSetNetworkAddress( int trackerId, const char *serverIp, int serverPort )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->serverIp[0] = '\0';
        if ( serverIp != NULL )
        {
            strncpy( t->serverIp, serverIp, SPX_MAX_ADDRESS - 1 );
            t->serverIp[SPX_MAX_ADDRESS - 1] = '\0';
        }
        t->serverPort = serverPort;
    }
}

SPX_EXPORT void SPxSetRadarColour( int trackerId, unsigned char red, unsigned char green, unsigned char blue )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->red = red;
        t->green = green;
        t->blue = blue;
        t->colourLut = 0;
    }
}

SPX_EXPORT void SPxSetRadarColourLUT( int trackerId )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->colourLut = 1;
    }
}

SPX_EXPORT void SPxSetFade( int trackerId, unsigned char fadeType, unsigned short fadeRate )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->fadeType = fadeType;
        t->fadeRate = fadeRate;
    }
}

SPX_EXPORT void SPxShowRadar( int trackerId, unsigned char state )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->showState = state;
    }
}

SPX_EXPORT void SPxSetRadarOffset( int trackerId, double degrees )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->offsetDegrees = degrees;
    }
}

SPX_EXPORT void SPxSetRadarBright( int trackerId, unsigned char level )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->brightness = level;
    }
}

SPX_EXPORT void SPxSetRadarPosition( int trackerId, double x, double y )
{
    SPxTracker *t = Find( trackerId );
    if ( t != NULL )
    {
        t->radarX = x;
        t->radarY = y;
    }
}
