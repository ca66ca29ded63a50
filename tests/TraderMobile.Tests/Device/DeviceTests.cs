using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using TraderMobile.Tests.Server;
using Xunit;

namespace TraderMobile.Tests.Device
{
    /// <summary>
    /// The backend stand-in on the ports NetConstants keep (only TRADER_SERVER's scheme and host
    /// reach the app); device tests share it and run one at a time.
    /// </summary>
    public class DefaultPortsServer : TraderServerProcess
    {
        public DefaultPortsServer() : base(7200, 5000, 6005, 6003, 6007)
        {
        }
    }

    [CollectionDefinition("Device")]
    public class DeviceCollection : ICollectionFixture<DefaultPortsServer>
    {
    }

    /// <summary>
    /// The device started as README says, each command on a line of its standard input; returns
    /// all it printed ("> command" before each command's output).
    /// </summary>
    public static class Phone
    {
        public static string Run(params string[] commands)
        {
            using (var device = Process.Start(Start()))
            {
                var output = device.StandardOutput.ReadToEndAsync();
                foreach (var command in commands) device.StandardInput.WriteLine(command);
                device.StandardInput.Close();
                Assert.True(device.WaitForExit(120000), "the device did not quit");
                return output.Result;
            }
        }

        /// <summary>
        /// The device's process; args are its options (e.g. --data DIR).
        /// </summary>
        internal static ProcessStartInfo Start(params string[] args)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Device.dll"));
            foreach (var arg in args) start.ArgumentList.Add(arg);
            start.Environment["TRADER_SERVER"] = "http://127.0.0.1";
            return start;
        }

        /// <summary>
        /// What each "screen" command printed, in order.
        /// </summary>
        public static string[] Screens(string output)
        {
            return output.Split("> screen").Skip(1).Select(s => s.IndexOf("\n> ") < 0 ? s : s.Substring(0, s.IndexOf("\n> "))).ToArray();
        }

        public static string LastScreen(string output)
        {
            return Screens(output).Last();
        }
    }

    /// <summary>
    /// The device kept running between commands, for a test that acts on the server (e.g. posts
    /// a quote to its feed) while the app shows a screen.
    /// </summary>
    public sealed class PhoneSession : IDisposable
    {
        readonly Process _device;
        readonly StringBuilder _output = new StringBuilder();
        int _sent;

        public PhoneSession(params string[] args)
        {
            _device = Process.Start(Phone.Start(args));
            _device.OutputDataReceived += (s, e) =>
            {
                lock (_output)
                {
                    _output.Append(e.Data).Append('\n');
                    Monitor.PulseAll(_output);
                }
            };
            _device.BeginOutputReadLine();
        }

        /// <summary>
        /// Runs the commands and returns all the device has printed so far.
        /// </summary>
        public string Send(params string[] commands)
        {
            foreach (var command in commands) _device.StandardInput.WriteLine(command);
            _device.StandardInput.WriteLine("wait 0");
            _sent++;
            lock (_output)
            {
                while (Regex.Matches(_output.ToString(), "^> wait 0$", RegexOptions.Multiline).Count < _sent)
                    Assert.True(Monitor.Wait(_output, 120000), "the device did not answer");
                return _output.ToString();
            }
        }

        /// <summary>
        /// The screen once it matches every pattern: for what comes from the server in its own
        /// time (a live quote), asked for again until it shows, for 30 s at most.
        /// </summary>
        public string ScreenShowing(params string[] patterns)
        {
            var end = DateTime.UtcNow.AddSeconds(30);
            var screen = Phone.LastScreen(Send("screen"));
            while (!patterns.All(p => Regex.IsMatch(screen, p)) && DateTime.UtcNow < end)
                screen = Phone.LastScreen(Send("wait 200", "screen"));
            foreach (var pattern in patterns) Assert.Matches(pattern, screen);
            return screen;
        }

        public void Dispose()
        {
            _device.StandardInput.Close();
            _device.WaitForExit(120000);
        }
    }

    [Collection("Device")]
    public class StartTests
    {
        [Fact]
        public void SplashGivesWayToHomeTabFilledFromServer()
        {
            var output = Phone.Run("tap android:id/button2", "screen");
            Assert.Contains("start: MainActivity\nfinish: LauncherActivity", output);
            var screen = Phone.LastScreen(output);
            Assert.Contains("activity MainActivity", screen);
            Assert.Contains("RadioButton navigation \"首页\" [x]", screen);
            Assert.Contains("BannerView navi_fragment_banner_view", screen);
            Assert.Contains("TextView tv_news_title \"油价受库存下降支撑\"", screen);
            Assert.Contains("TextView navi_calendar_item_title \"美国12月ISM制造业PMI\"", screen);
        }
    }
}
