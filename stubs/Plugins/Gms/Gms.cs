// Stand-in for the Google Play services Java bindings (Com.Google.Android.Gms...): the plain
// types that the game's Stats and Result interfaces name; nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    // The binding constrains R to Result, which lives in the game's scripts; left out here.
    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
