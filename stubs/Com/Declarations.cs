// Stand-in for the Google Play services Java bindings: declarations only of the types that the
// interfaces in src/Com name. Nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    public interface PendingResult<R> { }

    public class GoogleApiClient { }

    public class Status { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats { }

    public class Stats_LoadPlayerStatsResultObject { }
}
