// The launcher of the Android device stand-in (the host's part and no more): loads the app, starts its
// main activity and reads input lines, printing the screen after each. Settings: DEVICE_DATA_DIR,
// DEVICE_WIFI=off, DEVICE_WIFI_IP (see README).
using System;
using System.IO;
using System.Reflection;
using Android;

static class Launcher
{
    const string Verbs = "verbs: type ID TEXT | tap ID | pick ID N | item ID N | menu ID | scan CODE | back | quit";

    static int Main()
    {
        var dataDir = Environment.GetEnvironmentVariable("DEVICE_DATA_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "evmevik-device");
        var wifiOn = Environment.GetEnvironmentVariable("DEVICE_WIFI") != "off";
        var wifiIp = Environment.GetEnvironmentVariable("DEVICE_WIFI_IP") ?? "127.0.0.1";
        using var device = Device.Start(Assembly.Load("EvmeVikDroid"), dataDir, wifiOn, wifiIp);
        Console.WriteLine(Verbs);
        Console.Write(device.Screen());
        string line;
        while (device.Running && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            var words = line.Trim().Split(' ', 3);
            try
            {
                switch (words[0])
                {
                    case "type": device.Type(words[1], words.Length > 2 ? words[2] : ""); break;
                    case "tap": device.Tap(words[1]); break;
                    case "pick": device.Pick(words[1], int.Parse(words[2])); break;
                    case "item": device.Item(words[1], int.Parse(words[2])); break;
                    case "menu": device.Menu(words[1]); break;
                    case "scan": device.Scan(line.Trim().Substring(4).Trim()); break;
                    case "back": device.Back(); break;
                    case "quit": return 0;
                    case "": continue;
                    default: Console.WriteLine(Verbs); continue;
                }
            }
            catch (Exception e) when (e is InvalidOperationException || e is IndexOutOfRangeException || e is FormatException)
            {
                Console.WriteLine("! " + e.Message);
                continue;
            }
            Console.Write(device.Screen());
        }
        return device.Crash == null ? 0 : 1;
    }
}
