/*
 * Exercises the app's stored data and helpers without the UI: profile saving through
 * ProfileTableDataSource, per-section ini values, the system log as read by LogsTableDataSource,
 * the name and address validators in utility, and the UDP link between UDPClient and the helper
 * port. Saved profiles are checked through a second data source built by ReadAgain, so each
 * assertion sees what was written rather than the shared instance's in-memory list. The log and
 * UDP tests wait on events raised from other threads, and each wait has a timeout so a missing
 * event fails the test instead of hanging it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CommonData;
using Newtonsoft.Json;
using VPNClientForm;
using Xunit;

namespace Tests
{
    public class AppRulesTests
    {
        /// <summary>
        /// Builds a second data source through the non-public constructor, which Activator reaches
        /// because of its true argument, so its ProfileList is what the shared instance saved; it
        /// is passed to TestSetup.StopListening before use.
        /// </summary>
        static ProfileTableDataSource ReadAgain()
        {
            var dataSource = (ProfileTableDataSource)Activator.CreateInstance(typeof(ProfileTableDataSource), true);
            TestSetup.StopListening(dataSource);
            return dataSource;
        }

        [Fact]
        public void ProfilesAreSavedAndReadBack()
        {
            var dataSource = ProfileTableDataSource.Instance();
            // A new name returns 0 and a repeated name returns -1 even with a different server;
            // the rejected call must leave the first entry's server in place, as the reloaded copy
            // shows.
            Assert.Equal(0, dataSource.AddProfile("Saved", "vpn.example.com"));
            Assert.Equal(-1, dataSource.AddProfile("Saved", "other.example.com"));
            dataSource.UpdateAuth("Saved", true, "alice");

            var saved = ReadAgain().ProfileList.Single(p => p.ProfileName == "Saved");
            Assert.Equal("vpn.example.com", saved.VPNServer);
            // The reloaded index must equal the live one, so the index is stored with the profile
            // rather than made anew on load.
            Assert.Equal(dataSource.ProfileList.Single(p => p.ProfileName == "Saved").ProfileIndex, saved.ProfileIndex);
            Assert.True(saved.IsSaved);
            Assert.Equal("alice", saved.UserName);

            // The user name is kept only while "remember" is on.
            dataSource.UpdateAuth("Saved", false, "alice");
            Assert.Null(ReadAgain().ProfileList.Single(p => p.ProfileName == "Saved").UserName);

            dataSource.DelProfile("Saved");
            // DelProfile has to remove the entry from storage too, since a fresh copy no longer
            // lists it.
            Assert.DoesNotContain(ReadAgain().ProfileList, p => p.ProfileName == "Saved");
        }

        [Fact]
        public void IniValuesRoundTripPerSection()
        {
            // A key that was never written reads back as an empty string, not null.
            Assert.Equal("", utility.ReadIniValue("Round", "Key"));
            utility.WriteIniValue("Round", "Key", "1");
            utility.WriteIniValue("Trip", "Key", "2");
            utility.WriteIniValue("Round", "Other", "x");
            // Writing Round/Key again replaces 1 with 3 and leaves Round/Other and Trip/Key alone.
            utility.WriteIniValue("Round", "Key", "3");
            Assert.Equal("3", utility.ReadIniValue("Round", "Key"));
            Assert.Equal("x", utility.ReadIniValue("Round", "Other"));
            Assert.Equal("2", utility.ReadIniValue("Trip", "Key"));
            // Keys are kept per section: Trip/Other is empty even though Round/Other holds x.
            Assert.Equal("", utility.ReadIniValue("Trip", "Other"));
        }

        [Fact]
        public void SysLogIsReadBackByTheLogTableAndCleared()
        {
            var profiles = ProfileTableDataSource.Instance();
            profiles.AddProfile("Logged", "logged.example.com");
            // The log header carries the profile index, and the log table turns it back into the
            // profile name, so a real profile is added first.
            string index = profiles.ProfileList.Single(p => p.ProfileName == "Logged").ProfileIndex;
            utility.clearCurrentSysLog();
            // The header is three bracketed fields (type, index, time), and the two-line message
            // must come back as a single entry that keeps its newline.
            utility.writeSysLog("[warning][" + index + "][12/14/2026 10:00:00]", "first line\nsecond line");

            var logs = LogsTableDataSource.Instance();
            logs.ClearLogs();
            // loadLogs signals completion through ReloadTable; the handler sets the event, and the
            // wait gives up after five seconds.
            using (var loaded = new ManualResetEventSlim())
            {
                EventHandler onReload = (s, e) => loaded.Set();
                logs.ReloadTable += onReload;
                logs.loadLogs();
                Assert.True(loaded.Wait(5000));
                logs.ReloadTable -= onReload;
            }
            var log = Assert.Single(logs.Logs);
            Assert.Equal("warning", log.LogType);
            // ProfileServer shows the name found from the index, not the index itself.
            Assert.Equal("Logged", log.ProfileServer);
            Assert.Equal("12/14/2026 10:00:00", log.LogTime);
            Assert.Equal("first line\nsecond line", log.Message);

            utility.clearCurrentSysLog();
            logs.ClearLogs();
            logs.loadLogs();
            // This check sleeps a fixed 200 ms instead of waiting on ReloadTable, then expects no
            // entries because the system log was cleared.
            Thread.Sleep(200);
            Assert.Empty(logs.Logs);
            profiles.DelProfile("Logged");
        }

        [Fact]
        public void NamesAndServersAreChecked()
        {
            Assert.True(utility.IsValidFilePath("Office 1"));
            // A slash makes a name invalid as a file path; a space does not.
            Assert.False(utility.IsValidFilePath("Office/1"));

            Assert.True(utility.IsDomain("vpn.example.com"));
            Assert.False(utility.IsDomain("vpn..example.com"));
            // IsDomain rejects an empty label between dots and a dotted IPv4 literal.
            Assert.False(utility.IsDomain("1.2.3.4"));

            Assert.True(utility.IsIPAddress("192.168.1.254"));
            // Each octet is capped at 255, and three octets are not enough.
            Assert.False(utility.IsIPAddress("192.168.1.256"));
            Assert.False(utility.IsIPAddress("192.168.1"));

            Assert.True(utility.IsIPAddressV6("fe80::1"));
            Assert.True(utility.IsIPAddressV6("2001:db8::8a2e:370:7334"));
            // A triple colon is rejected, and an IPv4 literal does not pass the IPv6 check.
            Assert.False(utility.IsIPAddressV6("2001:db8:::1"));
            Assert.False(utility.IsIPAddressV6("1.2.3.4"));
        }

        [Fact]
        public void CommandsGoToTheHelperAndItsAnswersComeBack()
        {
            var client = TestSetup.RunningUdpClient();
            // The test binds the helper port on loopback so it can play the helper's side; the
            // bind fails if anything else holds that port.
            using var helper = new UdpClient(new IPEndPoint(IPAddress.Loopback, UDPClient.HelperPort));
            // With a receive timeout, Receive throws after five seconds instead of blocking
            // forever when no command arrives.
            helper.Client.ReceiveTimeout = 5000;
            HelperCommand received = null;
            using var answered = new ManualResetEventSlim();
            EventHandler<HelperCommand> onAnswer = (s, c) => { received = c; answered.Set(); };
            client.HelperCommandReceived += onAnswer;

            // The password contains a quote, so this checks that the JSON encoding escapes it and
            // the helper side decodes it intact.
            client.SendMessage(new UICommand { Command = "Connect", ProfileIndex = "42", VPNServer = "vpn.example.com", UserPass = "p\"w", ConnectionTimeout = 30 });
            // Receive fills this with the app's endpoint, which is then used as the address for
            // the replies.
            var from = new IPEndPoint(IPAddress.Any, 0);
            var command = JsonConvert.DeserializeObject<UICommand>(Encoding.UTF8.GetString(helper.Receive(ref from)));
            Assert.Equal("Connect", command.Command);
            Assert.Equal("42", command.ProfileIndex);
            Assert.Equal("p\"w", command.UserPass);
            Assert.Equal(30, command.ConnectionTimeout);

            // An undecodable datagram goes first: the client must drop it and keep listening,
            // because the valid reply after it still has to raise HelperCommandReceived.
            helper.Send(Encoding.UTF8.GetBytes("not json"), 8, from);
            byte[] reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new HelperCommand { Command = "ProcessValue", ProfileIndex = "42", Message = "20" }));
            helper.Send(reply, reply.Length, from);
            Assert.True(answered.Wait(5000));
            client.HelperCommandReceived -= onAnswer;
            Assert.Equal("ProcessValue", received.Command);
            Assert.Equal("42", received.ProfileIndex);
            Assert.Equal("20", received.Message);
        }
    }
}
