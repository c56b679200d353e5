// Stand-in for the controller device (the installation's IP interface), for runs without an
// installation: it answers the app's discovery broadcast and serves the app's TCP line protocol
// from a UserConfig XML file. Run it inside the network namespace (scripts/netns-run).
using System;
using System.Threading;

namespace Controller
{
    public static class Program
    {
        /// <summary>
        /// Controller [CONFIG.xml] [--address A] [--mac M] [--api-version X] [--refuse-tcp] [--energy-error N] [--action-state ID=VALUE]
        /// </summary>
        public static int Main(string[] args)
        {
            try
            {
                ControllerDevice.Start(args);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is IndexOutOfRangeException || ex is System.IO.IOException)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine("Usage: Controller [CONFIG.xml] [--address A] [--mac M] [--api-version X] [--refuse-tcp] [--energy-error N] [--action-state ID=VALUE]");
                return 2;
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
