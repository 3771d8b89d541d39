using System;
using System.IO;
using System.Runtime.CompilerServices;
using VPNClientForm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class TestSetup
    {
        /// <summary>The app's files (data folder, defaults) go to a home of the test run's own.</summary>
        [ModuleInitializer]
        internal static void UseOwnHome()
        {
            string home = Path.Combine(Path.GetTempPath(), "vpnclient-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Directory.SetCurrentDirectory(home);
        }

        static bool udpRunning;

        /// <summary>The app starts the UDP link once at launch; tests that need it start it once.</summary>
        internal static UDPClient RunningUdpClient()
        {
            if (!udpRunning)
            {
                UDPClient.Instance().StartRun();
                udpRunning = true;
            }
            return UDPClient.Instance();
        }
    }
}
