/*
 * Drives the main window's connect flow end to end against a real helper process. HelperProcess
 * starts the helper executable once for the class with a profile directory and one accepted
 * password; the tests then click row buttons, fill the auth dialog and wait for ProfileInfo to
 * reach a state. Controls are reached through TestSetup's Outlet, Presented, Button and Type
 * helpers. The shared profile list is emptied by RemoveAllProfiles at the start and end because
 * ProfileTableDataSource is a singleton. State changes arrive asynchronously from the helper, so
 * assertions poll with WaitFor instead of checking once.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using AppKit;
using VPNClientForm;
using Xunit;
using static Tests.TestSetup;

namespace Tests
{
    /// <summary>The helper stand-in, run as the README runs it, with the sample profile and one password.</summary>
    public sealed class HelperProcess : IDisposable
    {
        /// <summary>
        /// The helper is launched with this password; connecting with any other makes the attempt
        /// fail, which the wrong-password test depends on.
        /// </summary>
        public const string Password = "s3cret";
        /// <summary>
        /// Walks four levels up from the test output folder to the stubs tree; the file's directory
        /// is passed to the helper, and the file's MD5 is compared with what the profile stores.
        /// </summary>
        public static readonly string Profile = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "stubs", "VpnHelper", "profiles", "vpn.example.com.ovpn");
        readonly Process process;

        public HelperProcess()
        {
            // Runs the helper as dotnet with the DLL, the profile directory and the password as
            // its three arguments, with standard output redirected so it can be read.
            process = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { Path.Combine(AppContext.BaseDirectory, "VpnHelper.dll"), Path.GetDirectoryName(Profile), Password }, RedirectStandardOutput = true });
            // Reading one line blocks until the helper writes its first output, so the constructor
            // does not return before the helper has got that far.
            process.StandardOutput.ReadLine();
            // The app starts its UDP link to the helper at launch.
            RunningUdpClient();
        }

        public void Dispose()
        {
            // Killing the helper and then waiting for exit ensures the process has ended before
            // Dispose returns.
            process.Kill();
            process.WaitForExit();
        }
    }

    public class ConnectJobsTests : IClassFixture<HelperProcess>
    {
        /// <summary>
        /// Polls every 50 ms, which is 20 polls a second, so the default of 10 s allows up to 200
        /// polls; the condition is evaluated once more at the end, so a state reached on the last
        /// poll still counts.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int seconds = 10)
        {
            for (int i = 0; i < seconds * 20 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        /// <summary>
        /// Row actions sit in column 3 and are found by title; Single throws when the title is
        /// missing or appears twice, so each lookup also asserts which buttons the row shows.
        /// </summary>
        static NSButton RowButton(NSTableView table, int row, string title) =>
            table.GetView(3, row, false).Subviews.OfType<NSButton>().Single(b => b.Title == title);

        /// <summary>Connect in the row, then the auth dialog with a user name and password.</summary>
        static ConnectProcessingController Connect(ViewController view, int row, string user, string password, bool remember = false)
        {
            RowButton(Outlet<NSTableView>(view, "ProfileTable"), row, "Connect").PerformClick(null);
            var auth = Presented<ConnectAuthController>(view);
            var btnConnect = Outlet<NSButton>(auth, "btnConnect");
            Type(Outlet<NSTextField>(auth, "userName"), user);
            // With only a user name entered, Connect stays disabled; it is clicked later, after
            // the password is typed.
            Assert.False(btnConnect.Enabled);
            Type(Outlet<NSSecureTextField>(auth, "userPassSecure"), password);
            // Typing into the secure field must be mirrored into the plain userPass field, which
            // the eye button shows.
            Assert.Equal(password, Outlet<NSTextField>(auth, "userPass").StringValue);
            if (remember)
                Outlet<NSButton>(auth, "checkRember").PerformClick(null);
            btnConnect.PerformClick(null);
            // The caller gets the progress dialog that Connect presents, so it can read the result
            // labels later.
            return Presented<ConnectProcessingController>(view);
        }

        /// <summary>
        /// Sets up a single profile, connects it with the correct password and waits for
        /// IsConnected, returning the view and the live profile.
        /// </summary>
        static (ViewController, ProfileInfo) ConnectedProfile()
        {
            RemoveAllProfiles();
            ProfileTableDataSource.Instance().AddProfile("Office", "vpn.example.com");
            var view = ShowMainView();
            Connect(view, 0, "alice", HelperProcess.Password);
            var profile = ProfileTableDataSource.Instance().ProfileList[0];
            Assert.True(WaitFor(() => profile.IsConnected));
            return (view, profile);
        }

        [Fact]
        public void ConnectFollowsTheHelperToConnected()
        {
            RemoveAllProfiles();
            // With MinWindow set to True, a successful connect raises CloseWindow, which the
            // handler records in minimized.
            utility.WriteIniValue("Settings", "MinWindow", "True");
            var profiles = ProfileTableDataSource.Instance();
            profiles.AddProfile("Office", "vpn.example.com");
            profiles.AddProfile("Other", "vpn.example.com");
            bool minimized = false;
            EventHandler onClose = (s, e) => minimized = true;
            profiles.CloseWindow += onClose;
            var view = ShowMainView();

            RowButton(Outlet<NSTableView>(view, "ProfileTable"), 0, "Connect").PerformClick(null);
            var auth = Presented<ConnectAuthController>(view);
            // The plain password field starts hidden; the eye button shows it and switches the
            // button image to eye2.
            Assert.True(Outlet<NSTextField>(auth, "userPass").Hidden);
            Outlet<NSButton>(auth, "eyeBtn").PerformClick(null);
            Assert.False(Outlet<NSTextField>(auth, "userPass").Hidden);
            Assert.Equal("eye2", Outlet<NSButton>(auth, "eyeBtn").Image.Name);
            // This first dialog is cancelled, so the connect below starts from a fresh dialog.
            Button(auth, "Cancel").PerformClick(null);

            var progress = Connect(view, 0, "alice", HelperProcess.Password, remember: true);
            var office = profiles.ProfileList[0];
            // Both the status and IsConnected must change, then the progress dialog must close and
            // CloseWindow must fire.
            Assert.True(WaitFor(() => office.Status == VPNStatus.Connected && office.IsConnected));
            Assert.True(WaitFor(() => !view.PresentedViewControllers.Contains(progress)));
            Assert.True(WaitFor(() => minimized));
            profiles.CloseWindow -= onClose;
            // The label text is captured now and compared after the disconnect, to show that the
            // closed dialog stops updating.
            string shown = Outlet<NSTextField>(progress, "resultLabelBase").StringValue;

            // Only one profile connects at a time.
            var table = Outlet<NSTableView>(view, "ProfileTable");
            RowButton(table, 1, "Connect").PerformClick(null);
            // While another profile is connected, Connect on a second row presents no dialog at
            // all.
            Assert.Empty(view.PresentedViewControllers);
            RowButton(table, 0, "Disconnect").PerformClick(null);
            Assert.True(WaitFor(() => !office.IsConnected));
            // The closed progress dialog no longer follows the profile.
            Assert.Equal(shown, Outlet<NSTextField>(progress, "resultLabelBase").StringValue);

            // A freshly loaded data source must hold the lowercase hex MD5 of the profile file
            // and, because remember was ticked, the user name.
            var saved = NewRun().ProfileList.Single(p => p.ProfileName == "Office");
            Assert.Equal(Convert.ToHexString(MD5.HashData(File.ReadAllBytes(HelperProcess.Profile))).ToLowerInvariant(), saved.md5String);
            Assert.Equal("alice", saved.UserName);

            Assert.True(saved.IsSaved);
            RemoveAllProfiles();
            // The ini file is shared with the other tests, so MinWindow is put back to False.
            utility.WriteIniValue("Settings", "MinWindow", "False");
        }

        [Fact]
        public void WrongPasswordEndsInTheInvalidPasswordText()
        {
            RemoveAllProfiles();
            ProfileTableDataSource.Instance().AddProfile("Office", "vpn.example.com");
            var view = ShowMainView();
            var progress = Connect(view, 0, "alice", "wrong");
            var office = ProfileTableDataSource.Instance().ProfileList[0];
            // A rejected password ends in AttemptFailed, and the progress dialog shows the
            // user-facing text under the base label "Connection failed".
            Assert.True(WaitFor(() => office.Status == VPNStatus.AttemptFailed));
            Assert.True(WaitFor(() => Outlet<NSTextField>(progress, "resultLabel").StringValue == "Wrong user name or password."));
            Assert.Equal("Connection failed", Outlet<NSTextField>(progress, "resultLabelBase").StringValue);
            Assert.False(office.IsConnected);
            RemoveAllProfiles();
        }

        [Fact]
        public void DisconnectClosesTheConnection()
        {
            var (view, profile) = ConnectedProfile();
            var table = Outlet<NSTableView>(view, "ProfileTable");
            // The Disconnect button appears only after the table refreshes for the connection, so
            // it is polled for before the click.
            Assert.True(WaitFor(() => table.GetView(3, 0, false).Subviews.OfType<NSButton>().Any(b => b.Title == "Disconnect")));
            RowButton(table, 0, "Disconnect").PerformClick(null);
            Assert.True(WaitFor(() => !profile.IsConnected));
            // After a disconnect, the status returns to Pending and the row shows Connect again.
            Assert.Equal(VPNStatus.Pending, profile.Status);
            Assert.True(WaitFor(() => table.GetView(3, 0, false).Subviews.OfType<NSButton>().Any(b => b.Title == "Connect")));
            RemoveAllProfiles();
        }

        [Fact]
        public void StatusDialogShowsTheConnection()
        {
            var (view, profile) = ConnectedProfile();
            // Waits for received bytes and the sent packet count so that the traffic labels show
            // real values when the dialog opens.
            Assert.True(WaitFor(() => profile.Detail.BytesR > 0 && profile.Detail.PacketsS != ""));
            RowButton(Outlet<NSTableView>(view, "ProfileTable"), 0, "Status").PerformClick(null);
            var status = Presented<VPNStatusController>(view);
            // The expected peer, addresses, DNS list and routes are the values the helper reports
            // for its sample profile.
            Assert.Equal("localhost:1194 UDP", Outlet<NSTextField>(status, "peerLabel").StringValue);
            Assert.Equal("Full Tunnel", Outlet<NSTextField>(status, "tunnelModeLabel").StringValue);
            Assert.Equal("10.8.0.6", Outlet<NSTextField>(status, "clientIPLabel").StringValue);
            Assert.Equal("10.8.0.1, 10.8.0.2", Outlet<NSTextField>(status, "dnsLabel").StringValue);
            // The duration is expected within the first ten seconds, so it is 00:00:00 through
            // 00:00:09.
            Assert.Matches("^00:00:0[0-9]$", Outlet<NSTextField>(status, "durationLabel").StringValue);
            Assert.Matches("^[0-9.]+K?B$", Outlet<NSTextField>(status, "sentLabel").StringValue);
            Assert.NotEqual("0B", Outlet<NSTextField>(status, "receiveLabel").StringValue);
            Assert.EndsWith("B/s", Outlet<NSTextField>(status, "throughputLabel").StringValue);
            var subnets = Outlet<NSTableView>(status, "subnetTable");
            Assert.Equal(3, subnets.RowCount);
            Assert.Equal(new[] { "10.1.0.0", "255.255.0.0" }, new[] { 0, 1 }.Select(c => ((NSTextField)subnets.GetView(c, 0, false)).StringValue));
            Assert.Equal(new[] { "0.0.0.0", "0.0.0.0" }, new[] { 0, 1 }.Select(c => ((NSTextField)subnets.GetView(c, 2, false)).StringValue));

            Outlet<NSButton>(status, "btnRemote").PerformClick(null);
            // btnRemote switches the dialog to its second tab.
            Assert.Equal(NSTabState.Selected, Outlet<NSTabView>(status, "tabStatus").Items[1].TabState);
            Button(status, "Close").PerformClick(null);
            profile.Detail.Peer = "elsewhere:1194 UDP";
            // After Close, a change to Peer no longer reaches the label, so the closed dialog has
            // stopped following the profile.
            Assert.Equal("localhost:1194 UDP", Outlet<NSTextField>(status, "peerLabel").StringValue);
            RowButton(Outlet<NSTableView>(view, "ProfileTable"), 0, "Disconnect").PerformClick(null);
            Assert.True(WaitFor(() => !profile.IsConnected));
            RemoveAllProfiles();
        }
    }
}
