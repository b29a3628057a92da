/*
 * Builds the Xamarin.Forms app, whose page is a WebView on ServerUrl, and starts the platform
 * foreground service when the app starts. An app link holding a JOIN QR code joins that player to
 * that game. On success it fills the static GameStatus, which PushLocation reads before it sends
 * anything.
 */
using System;
using Common;
using Mobile.Services;
using Xamarin.Forms;

namespace Mobile
{
    public class App : Application
    {
        public static double ScreenDensity;
        public static GameStatus GameStatus = new GameStatus();

        public App()
        {
            MainPage = new ContentPage() { Content = new WebView() { Source = ApiFactory.ServerUrl } };
        }

        protected override void OnStart()
        {
            DependencyService.Get<IForegroundService>().StartMyForegroundService();
        }

        /// <summary>
        /// A show-qr link carries QR text after "/show-qr/"; a JOIN joins that player to that game.
        /// </summary>
        protected override async void OnAppLinkRequestReceived(Uri uri)
        {
            const string showQr = "/show-qr/";
            var link = uri.ToString();
            var index = link.IndexOf(showQr);
            if (index < 0)
            {
                return;
            }
            var qr = QrCodeUtility.DecodeQr(link.Substring(index + showQr.Length));
            // A usable JOIN has exactly three parameters: index 0 is not checked, index 1 must
            // parse as the player's Guid, and index 2 must parse as the game's.
            if (qr.Command != QrCommands.JOIN || qr.Parameters.Count != 3
                || !Guid.TryParse(qr.Parameters[1], out var playerId) || !Guid.TryParse(qr.Parameters[2], out var gameId))
            {
                return;
            }
            var joined = await ApiFactory.Join(new PlayerAndGame() { PlayerId = playerId, GameId = gameId });
            if (!joined.HasError)
            {
                GameStatus.PlayerId = playerId;
                GameStatus.PlayerJoinResponse = joined.Value;
            }
        }
    }
}
