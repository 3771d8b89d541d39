using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AppKit;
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

        /// <summary>An outlet of a controller, as the storyboard set it.</summary>
        internal static T Outlet<T>(object controller, string name) =>
            (T)controller.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(controller);

        /// <summary>The main view controller from the storyboard, shown in a window as the app shows it.</summary>
        internal static ViewController ShowMainView()
        {
            var controller = (ViewController)NSStoryboard.FromName("Main", null).InstantiateControllerWithIdentifier("ViewController");
            new NSViewController().PresentViewControllerAsModalWindow(controller);
            return controller;
        }

        internal static T Presented<T>(NSViewController presentor) => presentor.PresentedViewControllers.OfType<T>().Last();

        internal static NSButton Button(NSViewController controller, string title) => AllViews(controller.View).OfType<NSButton>().First(b => b.Title == title);

        static System.Collections.Generic.IEnumerable<NSView> AllViews(NSView view) => new[] { view }.Concat(view.Subviews.SelectMany(AllViews));

        /// <summary>Typing into a field: its text changes, then the field says so.</summary>
        internal static void Type(NSTextField field, string text)
        {
            field.StringValue = text;
            field.TextDidChange(null);
        }

        /// <summary>A new run of the app reads the profile file again; the old one hears the helper no more.</summary>
        internal static ProfileTableDataSource NewRun()
        {
            var field = typeof(ProfileTableDataSource).GetField("profileTableDataSource", BindingFlags.Static | BindingFlags.NonPublic);
            StopListening((ProfileTableDataSource)field.GetValue(null));
            field.SetValue(null, null);
            return ProfileTableDataSource.Instance();
        }

        internal static void StopListening(ProfileTableDataSource dataSource) =>
            UDPClient.Instance().HelperCommandReceived -= (EventHandler<CommonData.HelperCommand>)Delegate.CreateDelegate(
                typeof(EventHandler<CommonData.HelperCommand>), dataSource, "SocketClient_HelperCommandReceived");

        internal static void RemoveAllProfiles()
        {
            var dataSource = ProfileTableDataSource.Instance();
            foreach (var name in dataSource.GetProfileList())
                dataSource.DelProfile(name);
        }

        /// <summary>The app starts the UDP link once, at launch; tests that need it start it once too.</summary>
        internal static UDPClient RunningUdpClient()
        {
            if (!udpClientStarted)
            {
                UDPClient.Instance().StartRun();
                udpClientStarted = true;
            }
            return UDPClient.Instance();
        }

        static bool udpClientStarted;
    }
}
