// Stand-in for the device's launcher: plays the device's part on the stand-in device of
// stubs/Android and launches the real app. Options:
//   --link URL         launch with a VIEW intent for URL, else a plain launch
//   --history          the launch comes from the recent apps list (LaunchedFromHistory)
//   --gps LAT,LNG      the device's location fix (none without it)
//   --density D        the screen density (default 1)
//   --pick URI         after launch, the page asks for a file and the user picks URI
//   --cancel-pick      after launch, the page asks for a file and the user cancels
//   --seconds N        how long the main looper runs (default 15); then the user removes the task
//                      and the looper runs one more second
using System;
using System.Globalization;
using Android.Content;
using Android.Host;

string link = null, pick = null;
bool history = false, cancelPick = false;
double seconds = 15;
for (int i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--link": link = args[++i]; break;
        case "--history": history = true; break;
        case "--gps":
            var position = args[++i].Split(',');
            DeviceHost.Fix = new Xamarin.Essentials.Location(double.Parse(position[0], CultureInfo.InvariantCulture), double.Parse(position[1], CultureInfo.InvariantCulture));
            break;
        case "--density": DeviceHost.Density = float.Parse(args[++i], CultureInfo.InvariantCulture); break;
        case "--pick": pick = args[++i]; break;
        case "--cancel-pick": cancelPick = true; break;
        case "--seconds": seconds = double.Parse(args[++i], CultureInfo.InvariantCulture); break;
        default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
    }
}

DeviceHost.App = typeof(Mobile.Droid.MainActivity).Assembly;
var intent = link == null ? null : new Intent(Intent.ActionView, Android.Net.Uri.Parse(link));
if (intent != null && history)
{
    intent.SetFlags(ActivityFlags.LaunchedFromHistory);
}
if (DeviceHost.Launch(intent) == null)
{
    return 1;
}
if (pick != null || cancelPick)
{
    DeviceHost.AskForFile();
    DeviceHost.AnswerPick(pick);
}
DeviceHost.Run(TimeSpan.FromSeconds(seconds));
DeviceHost.RemoveTask();
// The app's process outlives its task by a moment, so its last calls reach the server.
DeviceHost.Run(TimeSpan.FromSeconds(1));
return 0;
