/*
 * Feeds ProfileTableDataSource one helper message at a time, with the test itself acting as the
 * helper. Each test gets a new instance that binds the helper's UDP port, reads the app's socket
 * endpoint through reflection, and starts from a single profile in Connecting state. Messages are
 * HelperCommand JSON datagrams sent to that endpoint. Because the app handles them asynchronously,
 * Handled sends a log line after each message that sets a unique peer and waits for it, so the
 * assertions that follow see the earlier message applied. ReceiveCommand reads the commands the
 * app sends back, skipping others until the named one arrives.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using CommonData;
using Newtonsoft.Json;
using VPNClientForm;
using Xunit;
using static Tests.TestSetup;

namespace Tests
{
    /// <summary>ProfileTableDataSource's handling of each helper message, fed by the test's own helper.</summary>
    public sealed class HelperMessagesTests : IDisposable
    {
        /// <summary>
        /// Binds the helper's port on loopback; only one socket can hold it, so Dispose must
        /// release it before the next test's instance binds again.
        /// </summary>
        readonly UdpClient helper = new UdpClient(new IPEndPoint(IPAddress.Loopback, UDPClient.HelperPort));
        readonly IPEndPoint app;
        readonly ProfileInfo profile;

        public HelperMessagesTests()
        {
            helper.Client.ReceiveTimeout = 5000;
            // Reads the private socket field of the running UDPClient, so replies go to the exact
            // local endpoint the app listens on.
            var socket = (UdpClient)typeof(UDPClient).GetField("socket", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(RunningUdpClient());
            app = (IPEndPoint)socket.Client.LocalEndPoint;
            RemoveAllProfiles();
            utility.WriteIniValue("Settings", "MinWindow", "False");
            ProfileTableDataSource.Instance().AddProfile("Messages", "messages.example.com");
            profile = ProfileTableDataSource.Instance().ProfileList.Single();
            // Each test starts from an attempt in progress; tests that need another state set
            // Status or ProcessValue themselves.
            profile.Status = VPNStatus.Connecting;
        }

        public void Dispose()
        {
            helper.Dispose();
            RemoveAllProfiles();
        }

        static void WaitFor(Func<bool> condition)
        {
            // 200 polls of 25 ms give about five seconds before the final assertion fails.
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(25);
            Assert.True(condition());
        }

        void Send(string command, string message = null)
        {
            // ProfileIndex ties each message to the one profile under test.
            var data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new HelperCommand { Command = command, ProfileIndex = profile.ProfileIndex, Message = message }));
            helper.Send(data, data.Length, app);
        }

        /// <summary>
        /// Counts sync messages so that each sync peer is distinct.
        /// </summary>
        int syncs;

        /// <summary>Sends and waits until the app has handled it, by a log line that follows it.</summary>
        void Handled(string command, string message = null)
        {
            Send(command, message);
            // For example, the first call uses sync1:1 and waits for the peer sync1:1 UDP, so an
            // earlier sync line cannot satisfy a later wait.
            string peer = "sync" + ++syncs + ":1";
            Send("LogReceived", "LOG: Contacting " + peer + " via UDP");
            WaitFor(() => profile.Detail.Peer == peer + " UDP");
        }

        UICommand ReceiveCommand(string name)
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                // Commands with other names are dropped; when nothing arrives, the five-second
                // receive timeout makes Receive throw.
                var command = JsonConvert.DeserializeObject<UICommand>(Encoding.UTF8.GetString(helper.Receive(ref from)));
                if (command.Command == name)
                    return command;
            }
        }

        [Fact]
        public void OptionsAndCapturedOptionsFillTheDetail()
        {
            // A "Contacting host:port via TCP" line becomes the peer "host:port TCP".
            Send("LogReceived", "LOG: Contacting host.example.com:443 via TCP");
            WaitFor(() => profile.Detail.Peer == "host.example.com:443 TCP");
            // The OPTIONS route list followed by "Session is ACTIVE" must give AquiredIP and a
            // progress of 50.
            Send("LogReceived", "LOG: OPTIONS:\n0 [route] [10.1.0.0] [255.255.0.0]\n1 [route] [10.1.0.0] [255.0.0.0]");
            Send("LogReceived", "LOG: Session is ACTIVE");
            WaitFor(() => profile.Status == VPNStatus.AquiredIP && profile.ProcessValue == 50);
            // From the CAPTURED OPTIONS block: ClientIP is the tunnel address without its prefix
            // length, the DNS servers are joined with a comma and space, and the REROUTE_GW flag
            // makes the mode Full Tunnel.
            Handled("LogReceived", "LOG: CAPTURED OPTIONS:\nTunnel Addresses:\n  10.8.0.6/24 -> 10.8.0.5\nReroute Gateway: IPv4=1 flags=[ ENABLE REROUTE_GW IPv4 ]\n" +
                "Add Routes:\n  10.1.0.0/16 IPv4\n  172.16.0.0/12 IPv4\nExclude Routes:\nDNS Servers:\n  10.8.0.1\n  10.8.0.2\nSearch Domains:");
            Assert.Equal("10.8.0.6", profile.Detail.ClientIP);
            Assert.Equal("10.8.0.1, 10.8.0.2", profile.Detail.DNSServer);
            Assert.Equal("Full Tunnel", profile.Detail.TunnelMode);
            Assert.Equal(new[] { "10.1.0.0/255.255.0.0", "172.16.0.0/255.255.255.255", "0.0.0.0/0.0.0.0" }, profile.SubnetList.Select(s => s.Destination + "/" + s.Netmask));

            // A new CAPTURED OPTIONS block replaces the previous route list; IPv4=0 without
            // REROUTE_GW gives Split Tunnel and no default row.
            Handled("LogReceived", "LOG: CAPTURED OPTIONS:\nReroute Gateway: IPv4=0 flags=[ IPv4 ]\nAdd Routes:\n  10.2.0.0/16 IPv4\nExclude Routes:\nDNS Servers:\n  10.9.0.1\nSearch Domains:");
            Assert.Single(profile.SubnetList);
            Assert.Equal("Split Tunnel", profile.Detail.TunnelMode);
            Assert.Equal("10.9.0.1", profile.Detail.DNSServer);

            Handled("LogReceived", "LOG: CAPTURED OPTIONS:\nReroute Gateway: IPv4=1 flags=[ ENABLE REROUTE_GW IPv4 ]\nAdd Routes:\nExclude Routes:\nDNS Servers:\n  10.9.0.1\nSearch Domains:");
            // With Full Tunnel and no added routes, only the default row remains.
            Assert.Equal(new[] { "0.0.0.0/0.0.0.0" }, profile.SubnetList.Select(s => s.Destination + "/" + s.Netmask));

            // A line starting with "Warning:" is logged as a warning entry with the LOG: prefix
            // removed.
            Handled("LogReceived", "LOG: Warning: cipher is weak");
            Assert.Contains(LogsTableDataSource.Instance().Logs, l => l.LogType == "warning" && l.Message == "Warning: cipher is weak");
        }

        [Fact]
        public void CapturedOptionsWithoutDnsServersKeepTheLinkRunning()
        {
            // Empty DNS and trailing sections must still parse: the client address and tunnel mode
            // are filled, and the sync line that Handled sends afterwards is still processed.
            Handled("LogReceived", "LOG: CAPTURED OPTIONS:\nTunnel Addresses:\n  10.66.0.3/32 -> 10.66.0.1\nReroute Gateway: IPv4=1 flags=[ ENABLE REROUTE_GW IPv4 ]\n" +
                "Exclude Routes:\nDNS Servers:\nSearch Domains:\nAdapter Domain Suffix:\nWINS Servers:");
            Assert.Equal("10.66.0.3", profile.Detail.ClientIP);
            Assert.Equal("Full Tunnel", profile.Detail.TunnelMode);
        }

        [Fact]
        public void EstablishedAsksForStatusAndStatLinesCountTraffic()
        {
            // ConnectionEstablished makes the app ask the helper for GetStatus for this profile
            // and mark the profile Connected.
            Send("ConnectionEstablished");
            Assert.Equal(profile.ProfileIndex, ReceiveCommand("GetStatus").ProfileIndex);
            Assert.True(profile.IsConnected);
            Assert.Equal(VPNStatus.Connected, profile.Status);

            // BYTES_IN holds totals: 3000 then 5000 leaves BytesR at 5000 and BytesRd at 2000, the
            // change between the two lines.
            Send("LogReceived", "STAT: BYTES_IN=3000");
            Send("LogReceived", "STAT: BYTES_IN=5000");
            Send("LogReceived", "STAT: BYTES_OUT=100");
            Handled("LogReceived", "STAT: PACKETS_OUT=7");
            Assert.Equal("7", profile.Detail.PacketsS);
            Assert.Equal(5000, profile.Detail.BytesR);
            Assert.Equal(2000, profile.Detail.BytesRd);
            Assert.Equal(100, profile.Detail.BytesS);
            // Right after the connection is established, the duration reads 00:00:00.
            Assert.Equal("00:00:00", profile.Detail.Duration);
        }

        [Fact]
        public void FailuresInTheLogEndTheAttemptAndDisconnect()
        {
            // A credentials line reporting UsernameEmpty makes the app send DisConnect for this
            // profile.
            Send("LogReceived", "LOG: Creds: UsernameEmpty/Password");
            Assert.Equal(profile.ProfileIndex, ReceiveCommand("DisConnect").ProfileIndex);

            // Each poll timeout raises RetryTimes; after two of them the attempt is still
            // Connecting, with progress at 60.
            Send("LogReceived", "LOG: Server poll timeout, trying next remote entry...");
            Send("LogReceived", "LOG: Server poll timeout, trying next remote entry...");
            WaitFor(() => profile.RetryTimes == 2 && profile.ProcessValue == 60);
            Assert.Equal(VPNStatus.Connecting, profile.Status);
            // The third timeout gives up: the app sends DisConnect, sets TimeOut and takes the
            // progress to 100.
            Send("LogReceived", "LOG: Server poll timeout, trying next remote entry...");
            ReceiveCommand("DisConnect");
            Assert.Equal(VPNStatus.TimeOut, profile.Status);
            Assert.Equal(100, profile.ProcessValue);

            // The previous failure left the progress at 100, so it is set low again before the
            // next failure is sent.
            profile.ProcessValue = 2;
            Send("LogReceived", "LOG: AUTH: Received control message: AUTH_FAILED");
            ReceiveCommand("DisConnect");
            Assert.Equal(VPNStatus.AttemptFailed, profile.Status);
            // Converters maps AttemptFailed to the text the progress dialog shows.
            Assert.Equal("Wrong user name or password.", Converters.ConvertFailedStatus(profile.Status, profile.ErrorMsg));

            Send("LogReceived", "LOG: TUN Error: cannot open the tun device");
            ReceiveCommand("DisConnect");
            Assert.Equal(VPNStatus.TUNError, profile.Status);
            // The text after "TUN Error:" becomes ErrorMsg.
            Assert.Equal("cannot open the tun device", profile.ErrorMsg);
            Assert.False(profile.IsConnected);
        }

        [Fact]
        public void HelperEventsSetTheOutcome()
        {
            // Progress only moves forward: 30 after 40 leaves 40.
            Handled("ProcessValue", "40");
            Handled("ProcessValue", "30");
            Assert.Equal(40, profile.ProcessValue);

            profile.ProcessValue = 2;
            // With the progress at 2, ConnectionTimedOut sets TimeOut; once Status is Connected,
            // the same message leaves it unchanged.
            Handled("ConnectionTimedOut");
            Assert.Equal(VPNStatus.TimeOut, profile.Status);
            profile.Status = VPNStatus.Connected;
            Handled("ConnectionTimedOut");
            Assert.Equal(VPNStatus.Connected, profile.Status);

            // ConnectionClosed leaves a Connected status alone here; after the progress is set to
            // 2, it takes the progress to 100, sets Other and records the disconnect text.
            Handled("ConnectionClosed");
            Assert.Equal(VPNStatus.Connected, profile.Status);
            profile.ProcessValue = 2;
            Handled("ConnectionClosed");
            Assert.Equal(100, profile.ProcessValue);
            Assert.Equal(VPNStatus.Other, profile.Status);
            Assert.Equal("Disconnected from VPN", profile.ErrorMsg);

            profile.ProcessValue = 2;
            // An empty DownloadFailed gives AttemptFailed, and this one is waited on directly; one
            // carrying text gives Other, with that text as ErrorMsg.
            Send("DownloadFailed", "");
            WaitFor(() => profile.Status == VPNStatus.AttemptFailed);
            Handled("DownloadFailed", "Could not download the profile from messages.example.com.");
            Assert.Equal(VPNStatus.Other, profile.Status);
            Assert.Equal("Could not download the profile from messages.example.com.", profile.ErrorMsg);

            // MD5Changed updates the profile's hash and saves it, since a fresh load reads the new
            // value.
            Handled("MD5Changed", "0123abcd");
            Assert.Equal("0123abcd", profile.md5String);
            Assert.Equal("0123abcd", NewRun().ProfileList.Single().md5String);
        }

        [Fact]
        public void ConnectSendsTheSettingsTimeout()
        {
            // The timeout comes from the Settings section of the ini file and is put back to 60 at
            // the end.
            utility.WriteIniValue("Settings", "ConnectionTimeout", "30");
            // Pending makes the row show its Connect button.
            profile.Status = VPNStatus.Pending;
            var view = ShowMainView();
            var table = Outlet<AppKit.NSTableView>(view, "ProfileTable");
            table.GetView(3, 0, false).Subviews.OfType<AppKit.NSButton>().Single(b => b.Title == "Connect").PerformClick(null);
            var auth = Presented<ConnectAuthController>(view);
            Type(Outlet<AppKit.NSTextField>(auth, "userName"), "bob");
            // The password is typed straight into the plain userPass field here.
            Type(Outlet<AppKit.NSTextField>(auth, "userPass"), "pw");
            Outlet<AppKit.NSButton>(auth, "btnConnect").PerformClick(null);
            var connect = ReceiveCommand("Connect");
            Assert.Equal(30, connect.ConnectionTimeout);
            Assert.Equal("bob", connect.UserName);
            Assert.Equal("pw", connect.UserPass);
            Assert.Equal("messages.example.com", connect.VPNServer);
            // Clicking Connect sends the Connect command with the profile's server and the typed
            // credentials, and moves the status to Connecting.
            Assert.Equal(VPNStatus.Connecting, profile.Status);
            utility.WriteIniValue("Settings", "ConnectionTimeout", "60");
        }
    }
}
