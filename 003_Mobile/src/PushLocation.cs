/*
 * Sends the device's last cached position to the server for the game held in App.GameStatus. It
 * returns without sending until a join has set both PlayerId and PlayerJoinResponse, or when the
 * device has no cached fix. It does not examine the ApiResult of the send.
 */
using System.Threading.Tasks;
using Common;
using Xamarin.Essentials;

namespace Mobile
{
    /// <summary>
    /// Sends the device's position for the joined game.
    /// </summary>
    public static class PushLocation
    {
        public static async Task Send(bool forceFullSend, bool fromService)
        {
            var playerId = App.GameStatus.PlayerId;
            var joined = App.GameStatus.PlayerJoinResponse;
            if (playerId == null || joined == null)
            {
                return;
            }
            var fix = await Geolocation.GetLastKnownLocationAsync();
            if (fix == null)
            {
                return;
            }
            await ApiFactory.SendLocation(new PlayerPacketToServer()
            {
                PlayerId = playerId.Value,
                GameId = joined.GameId,
                Latitude = fix.Latitude,
                Longitude = fix.Longitude,
                ForceFullSend = forceFullSend
            });
        }
    }
}
