using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;
using AndroidHost;
using IIpInterfaceProxy.IpProxyRequest;
using IIpInterfaceProxy.IpProxyResponse;
using Shared.NhcRoot;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValnoNex.Tests
{
    /// <summary>
    /// The app on the Android stand-in, started from its launcher and driven with the host's own
    /// commands (stubs/AndroidHost), as a user types them.
    /// </summary>
    internal static class App
    {
        static App()
        {
            Environment.SetEnvironmentVariable("ANDROID_STUB_DATA", Path.Combine(Path.GetTempPath(), "valnonex-tests-" + Environment.ProcessId));
        }

        /// <summary>A fresh start from the launcher, up to the start-up warning dialog.</summary>
        public static void Start()
        {
            NetworkCollection.RequireNamespace();
            Device.Run(Root.Shutdown);
            Host.Start();
        }

        /// <summary>Runs the commands, then returns the screen.</summary>
        public static string Do(params string[] commands)
        {
            foreach (var command in commands)
                Host.Execute(command);
            return Host.Screen();
        }

        /// <summary>Waits until the screen shows the text, and returns it.</summary>
        public static string WaitFor(string text, int seconds = 20)
        {
            var screen = Host.Screen();
            for (var end = DateTime.Now.AddSeconds(seconds); !screen.Contains(text) && DateTime.Now < end; screen = Host.Screen())
                Thread.Sleep(100);
            Assert.True(screen.Contains(text), "'" + text + "' not on the screen:\n" + screen);
            return screen;
        }

        /// <summary>Start, acknowledge the warning, and switch to simulation from the error dialog.</summary>
        public static string StartInSimulation()
        {
            Start();
            Do("tap I understand");
            SwitchToSimulation();
            return WaitFor("Bedroom");
        }

        /// <summary>Waits for the error dialog and takes its "Switch to simulation" (also how a test leaves a controller it stopped).</summary>
        public static void SwitchToSimulation()
        {
            WaitFor("Switch to simulation");
            Do("tap Switch to simulation");
        }

        /// <summary>The name the controller (or simulator) now has for the parameter.</summary>
        public static string ReadName(uint id)
        {
            var name = new TaskCompletionSource<string>();
            Root.Proxy.BeginSendRequest(new IpProxyRequestReadName { Id = id }, r => name.TrySetResult((r as IpProxyResponseReadName)?.Name));
            Assert.True(name.Task.Wait(5000));
            return name.Task.Result;
        }
    }
}
