using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using AppKit;
using CommonData;
using Foundation;
using Newtonsoft.Json;
using VPNClientForm;
using VPNClientForm.Base.lproj;
using Xunit;
using static Tests.TestSetup;

namespace Tests
{
    /// <summary>
    /// These tests drive the app's real controllers and shared data sources, so each test puts back
    /// the profiles and settings it changed.
    /// </summary>
    public class AppJobsTests
    {
        /// <summary>
        /// Polls up to 100 times, 50 ms apart (about 5 s), then checks once more so a late success
        /// still counts.
        /// </summary>
        static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        [Fact]
        public void LaunchShowsTheWindowAndStatusItemAndQuitStopsTheHelper()
        {
            var profiles = ProfileTableDataSource.Instance();
            profiles.AddProfile("Launch", "launch.example.com");
            string index = profiles.ProfileList.Single(p => p.ProfileName == "Launch").ProfileIndex;
            // A log line saved before launch, tied to the profile by its index, shows whether the
            // launch loads the saved log.
            utility.writeSysLog("[info][" + index + "][12/14/2026 09:00:00]", "saved before launch");
            // With the notice turned off, closing the window below hides it without presenting the
            // notice.
            utility.WriteIniValue("Settings", "NotShowNotification", "True");
            // Stands in for the helper on its port so the Stop sent on Quit can be read; the 5 s
            // timeout makes Receive fail instead of hanging.
            using var helper = new UdpClient(new IPEndPoint(IPAddress.Loopback, UDPClient.HelperPort));
            helper.Client.ReceiveTimeout = 5000;

            // The launch starts a link of its own, once, beside the one the other tests started.
            var link = typeof(UDPClient).GetField("udpClient", BindingFlags.Static | BindingFlags.NonPublic);
            // Kept so it can be put back after the launch; other tests rely on this link.
            var linkOfTheTests = link.GetValue(null);
            // Clearing the static field makes the launch create a new link instead of reusing the
            // tests' one.
            link.SetValue(null, null);

            var app = NSApplication.SharedApplication;
            // NSApplication.Main blocks until the app quits, so it runs on its own thread while
            // the test drives it.
            var main = new Thread(() => NSApplication.Main(new string[0]));
            main.Start();
            // Launch is finished only once the status item has its menu and the saved log line has
            // been loaded.
            Assert.True(WaitFor(() => NSStatusBar.SystemStatusBar.Items.LastOrDefault()?.Menu != null && LogsTableDataSource.Instance().Logs.Any(l => l.Message == "saved before launch")));
            Assert.IsType<ViewController>(app.MainWindow.ContentViewController);
            Assert.True(app.MainWindow.IsVisible);
            var menu = NSStatusBar.SystemStatusBar.Items.Last().Menu;
            Assert.Equal(new[] { "Show", "Quit" }, menu.Items.Select(i => i.Title));

            app.MainWindow.PerformClose(null);
            Assert.False(app.MainWindow.IsVisible);
            // Closing the window must not end the app: the main thread is still running after 300
            // ms.
            Assert.False(main.Join(300));
            menu.PerformActionForItem(0);
            Assert.True(app.MainWindow.IsVisible);
            app.MainWindow.PerformClose(null);
            // Reopening with no visible window brings the main window back, as the menu's Show
            // item does.
            app.Delegate.ApplicationShouldHandleReopen(app, false);
            Assert.True(app.MainWindow.IsVisible);

            // Quit tells the helper to stop before the app ends, so the Stop is read first and the
            // thread is joined after.
            menu.PerformActionForItem(1);
            var from = new IPEndPoint(IPAddress.Any, 0);
            Assert.Equal("Stop", JsonConvert.DeserializeObject<UICommand>(Encoding.UTF8.GetString(helper.Receive(ref from))).Command);
            Assert.True(main.Join(5000));
            // Restores the tests' link and the shared settings for the tests that follow.
            link.SetValue(null, linkOfTheTests);
            profiles.DelProfile("Launch");
            utility.WriteIniValue("Settings", "NotShowNotification", "False");
        }

        [Fact]
        public void ProfileListShowsThePlaceholderOrTheSavedProfiles()
        {
            RemoveAllProfiles();
            var empty = ShowMainView();
            Assert.False(Outlet<NSBox>(empty, "EmptyGrid").Hidden);
            Assert.True(Outlet<NSScrollView>(empty, "ProfileGrid").Hidden);
            Assert.True(Outlet<NSButton>(empty, "btnAddTop").Hidden);

            ProfileTableDataSource.Instance().AddProfile("Earlier", "earlier.example.com");
            // The profile is added before the view opens, so the list must come from what was
            // saved.
            NewRun();
            var view = ShowMainView();
            Assert.True(Outlet<NSBox>(view, "EmptyGrid").Hidden);
            Assert.False(Outlet<NSScrollView>(view, "ProfileGrid").Hidden);
            var table = Outlet<NSTableView>(view, "ProfileTable");
            Assert.Equal(1, table.RowCount);
            // GetView takes column then row: column 0 holds the name and column 1 the server.
            Assert.Equal("Earlier", ((NSTableCellView)table.GetView(0, 0, false)).TextField.StringValue);
            Assert.Equal("earlier.example.com", ((NSTableCellView)table.GetView(1, 0, false)).TextField.StringValue);
            RemoveAllProfiles();
        }

        [Fact]
        public void AddProfileChecksNameAndServerAndSavesIt()
        {
            RemoveAllProfiles();
            ProfileTableDataSource.Instance().AddProfile("Taken", "taken.example.com");
            var view = ShowMainView();
            Button(view, "Add").PerformClick(null);
            var add = Presented<AddProfileController>(view);
            var name = Outlet<NSTextField>(add, "TxtProfileName");
            var server = Outlet<NSTextField>(add, "TxtDomain");
            var btnAdd = Outlet<NSButton>(add, "btnAdd");
            // Add stays disabled while the name is taken or invalid, or the server is not a domain
            // or IP address.
            Assert.False(btnAdd.Enabled);

            Type(name, "Taken");
            Type(server, "vpn.example.com");
            Assert.False(btnAdd.Enabled);
            Assert.Equal("A profile with this name exists already.", Outlet<NSTextField>(add, "profileNameInvalidLabel").StringValue);
            // A slash is refused because the name must be a valid file path.
            Type(name, "Home/1");
            Assert.False(btnAdd.Enabled);
            Type(name, "Home");
            Type(server, "not a server");
            Assert.False(btnAdd.Enabled);
            Assert.False(Outlet<NSTextField>(add, "domainInvalidLabel").Hidden);
            // An IPv6 address counts as a server just as a domain does.
            Type(server, "2001:db8::1");
            Assert.True(btnAdd.Enabled);

            btnAdd.PerformClick(null);
            Assert.DoesNotContain(add, view.PresentedViewControllers);
            Assert.Contains(NewRun().ProfileList, p => p.ProfileName == "Home" && p.VPNServer == "2001:db8::1");
            var table = Outlet<NSTableView>(view, "ProfileTable");
            // Row 1, because new profiles go after the existing "Taken" one.
            Assert.Equal("Home", ((NSTableCellView)table.GetView(0, 1, false)).TextField.StringValue);

            // Enter adds too; a name left empty takes the server's.
            Button(view, "Add").PerformClick(null);
            add = Presented<AddProfileController>(view);
            Type(Outlet<NSTextField>(add, "TxtDomain"), "10.0.0.1");
            // Ending the edit first lets the empty name take the server's before Return (key code
            // 36) adds the profile.
            Outlet<NSTextField>(add, "TxtDomain").TextDidEndEditing(null);
            add.KeyUp(new NSEvent { KeyCode = 36 });
            Assert.Contains(ProfileTableDataSource.Instance().ProfileList, p => p.ProfileName == "10.0.0.1");
            RemoveAllProfiles();
        }

        [Fact]
        public void RenameInTheRowRefusesAnEmptyOrTakenName()
        {
            RemoveAllProfiles();
            var profiles = ProfileTableDataSource.Instance();
            profiles.AddProfile("First", "first.example.com");
            profiles.AddProfile("Second", "second.example.com");
            var table = Outlet<NSTableView>(ShowMainView(), "ProfileTable");
            // Column 0 of row 0 is the name cell of "First".
            NSTextField NameCell() => ((NSTableCellView)table.GetView(0, 0, false)).TextField;

            // Both an empty name and one already taken put the old name back when editing ends.
            foreach (var refused in new[] { "", "Second" })
            {
                Type(NameCell(), refused);
                NameCell().TextDidEndEditing(null);
                Assert.Equal("First", NameCell().StringValue);
            }
            Type(NameCell(), "Renamed");
            // IsEdit is set while the name is being typed and cleared once editing ends.
            Assert.True(profiles.ProfileList[0].IsEdit);
            NameCell().TextDidEndEditing(null);
            Assert.False(profiles.ProfileList[0].IsEdit);
            Assert.Equal("Renamed", NameCell().StringValue);
            // A rename keeps the profile at its place in the saved order.
            Assert.Equal(new[] { "Renamed", "Second" }, NewRun().GetProfileList());
            RemoveAllProfiles();
        }

        [Fact]
        public void DeleteAsksFirstThenRemovesTheProfile()
        {
            RemoveAllProfiles();
            ProfileTableDataSource.Instance().AddProfile("Doomed", "doomed.example.com");
            var view = ShowMainView();
            var table = Outlet<NSTableView>(view, "ProfileTable");
            // The Delete button sits in column 3 of the profile's row.
            NSButton DeleteButton() => table.GetView(3, 0, false).Subviews.OfType<NSButton>().Single(b => b.Title == "Delete");

            DeleteButton().PerformClick(null);
            var alert = Presented<DeleteAlertController>(view);
            // The confirmation shows the server of the profile about to go.
            Assert.Equal("doomed.example.com", Outlet<NSTextField>(alert, "label_connect").StringValue);
            Button(alert, "Cancel").PerformClick(null);
            Assert.Single(ProfileTableDataSource.Instance().ProfileList);

            DeleteButton().PerformClick(null);
            Button(Presented<DeleteAlertController>(view), "Delete").PerformClick(null);
            Assert.Empty(NewRun().ProfileList);
            Assert.Equal(0, table.RowCount);
            // Removing the last profile brings the placeholder back.
            Assert.False(Outlet<NSBox>(view, "EmptyGrid").Hidden);
        }

        static SettingsController OpenSettings()
        {
            var view = ShowMainView();
            Button(view, "Settings").PerformClick(null);
            return Presented<SettingsController>(view);
        }

        [Fact]
        public void SettingsSaveOnlyWhatChanged()
        {
            // Known starting values, since Save compares the settings against what is saved.
            utility.WriteIniValue("Settings", "MinWindow", "False");
            utility.WriteIniValue("Settings", "ConnectionTimeout", "60");
            var settings = OpenSettings();
            var save = Outlet<NSButton>(settings, "BtnSave");
            Assert.False(save.Enabled);
            Assert.Equal("30 s", Outlet<NSButton>(settings, "Status_sec30").Title);

            Outlet<NSButton>(settings, "minWindowSwitch").PerformClick(null);
            Assert.True(save.Enabled);
            // Turning the switch back disables Save again: only a real difference from the saved
            // values enables it.
            Outlet<NSButton>(settings, "minWindowSwitch").PerformClick(null);
            Assert.False(save.Enabled);

            Outlet<NSButton>(settings, "minWindowSwitch").PerformClick(null);
            Outlet<NSButton>(settings, "Status_sec15").PerformClick(null);
            Outlet<NSButton>(settings, "autoLaunchSwitch").PerformClick(null);
            save.PerformClick(null);
            Assert.Equal("True", utility.ReadIniValue("Settings", "MinWindow"));
            Assert.Equal("15", utility.ReadIniValue("Settings", "ConnectionTimeout"));
            Assert.True(NSUserDefaults.StandardUserDefaults.BoolForKey(NSBundle.MainBundle.BundleIdentifier + ".launchAtLogin"));
            // The login item is added or removed by an AppleScript command; its text is read back
            // from this log.
            string script = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Library", "Logs", "osascript.log");
            Assert.Contains("make login item", File.ReadAllText(script));

            settings = OpenSettings();
            Assert.Equal(NSCellStateValue.On, Outlet<NSButton>(settings, "minWindowSwitch").State);
            Outlet<NSButton>(settings, "autoLaunchSwitch").PerformClick(null);
            Outlet<NSButton>(settings, "Status_min1").PerformClick(null);
            Outlet<NSButton>(settings, "BtnSave").PerformClick(null);
            // The 1 min choice is saved as 60 seconds.
            Assert.Equal("60", utility.ReadIniValue("Settings", "ConnectionTimeout"));
            Assert.Contains("delete login item \"VPNClientForm\"", File.ReadAllText(script));
        }

        [Fact]
        public void ChangingTheLanguageAsksToRestart()
        {
            var settings = OpenSettings();
            var language = Outlet<NSComboBox>(settings, "cbLang");
            Assert.Equal("English", language.StringValue);
            string before = NSUserDefaults.StandardUserDefaults.ValueForKey(new NSString("AppleLanguages")).ToString();

            // Item 5 is Deutsch; picking it asks for a restart before anything is saved.
            language.SelectItem(5);
            Assert.Equal("Deutsch", language.StringValue);
            Button(Presented<RestartInfoController>(settings), "Cancel").PerformClick(null);
            // Cancel puts the old language back in the box and leaves AppleLanguages unchanged.
            Assert.Equal("English", language.StringValue);
            Assert.Equal(before, NSUserDefaults.StandardUserDefaults.ValueForKey(new NSString("AppleLanguages")).ToString());

            // One second earlier so a process started within the same second still counts as the
            // relaunch.
            var started = DateTime.Now.AddSeconds(-1);
            language.SelectItem(5);
            Button(Presented<RestartInfoController>(settings), "Restart").PerformClick(null);
            Assert.Contains("\"de\"", NSUserDefaults.StandardUserDefaults.ValueForKey(new NSString("AppleLanguages")).ToString());
            Process restarted = null;
            Assert.True(WaitFor(() => (restarted = Process.GetProcessesByName("VPNClientForm").FirstOrDefault(p => p.StartTime >= started)) != null));
            // The relaunched app is killed and English put back so later tests see the English
            // titles.
            restarted.Kill();
            NSUserDefaults.StandardUserDefaults.SetValueForKey(NSArray.FromObjects("en"), new NSString("AppleLanguages"));
        }

        [Fact]
        public void LogsTabListsClearsAndExports()
        {
            RemoveAllProfiles();
            var profiles = ProfileTableDataSource.Instance();
            profiles.AddProfile("Logs", "logs.example.com");
            string index = profiles.ProfileList[0].ProfileIndex;
            var logs = LogsTableDataSource.Instance();
            logs.ClearLogs();
            // 1501 lines go in but the list holds 1500, newest on top.
            for (int i = 0; i < 1500; i++)
                logs.AddLog("[info][" + index + "][time " + i + "]", "old", false);
            logs.AddLog("[critical][" + index + "][time new]", "newest\nsecond line", true);
            Assert.Equal(1500, logs.Logs.Count);

            var settings = OpenSettings();
            Outlet<NSButton>(settings, "btnLog").PerformClick(null);
            var table = Outlet<NSTableView>(settings, "LogsTable");
            Assert.Equal(1500, table.RowCount);
            var first = (NSTableCellView)table.GetView(0, 0, false);
            Assert.Equal("time new", first.TextField.StringValue);
            // Column 0 shows the time with an icon for the log type: critical for the newest, info
            // for the rest.
            Assert.Equal("ic_Critical", first.ImageView.Image.Name);
            Assert.Equal("info_gray", ((NSTableCellView)table.GetView(0, 1, false)).ImageView.Image.Name);
            // Column 1 shows the profile's name, looked up from the index in the log line.
            Assert.Equal("Logs", ((NSTableCellView)table.GetView(1, 0, false)).TextField.StringValue);
            Assert.Equal("newest\nsecond line", ((NSTableCellView)table.GetView(2, 0, false)).TextField.StringValue);

            Outlet<NSButton>(settings, "btnExport").PerformClick(null);
            var csv = File.ReadAllLines(Directory.GetFiles(Directory.GetCurrentDirectory(), "*.csv").Single());
            Assert.Equal(",Time, Profile, Message", csv[0]);
            // A newline in a message becomes a tab so each log stays on one CSV line; 1501 lines
            // are the header plus 1500 logs.
            Assert.Equal("critical,time new,Logs,newest\tsecond line", csv[1]);
            Assert.Equal(1501, csv.Length);

            Outlet<NSButton>(settings, "btnClear").PerformClick(null);
            Assert.Empty(logs.Logs);
            Assert.Equal(0, table.RowCount);
            // Clearing disables Clear and shows the no-data label.
            Assert.False(Outlet<NSButton>(settings, "btnClear").Enabled);
            Assert.False(Outlet<NSTextField>(settings, "noDataLabel").Hidden);
            RemoveAllProfiles();
        }

        [Fact]
        public void AboutShowsTheVersionAndLicenceLink()
        {
            var view = ShowMainView();
            Button(view, "About").PerformClick(null);
            var about = Presented<AboutController>(view);
            Assert.Equal("Version 1.0", Outlet<NSTextField>(about, "labelVersion").StringValue);
            var licence = Outlet<NSTextField>(about, "labelLicense").AttributedStringValue;
            Assert.Equal("End User License Agreement", licence.Value);
            Assert.Equal("https://www.vendor.example/cloud/eula/", licence.Attributes["NSLink"].ToString());
        }

        [Fact]
        public void ClosingTheWindowShowsTheNoticeUntilTurnedOff()
        {
            // The notice only appears while NotShowNotification is False.
            utility.WriteIniValue("Settings", "NotShowNotification", "False");
            var view = ShowMainView();
            view.View.Window.PerformClose(null);
            var notice = Presented<NotifyController>(view);
            Button(notice, "OK").PerformClick(null);
            // OK without the check box leaves the notice on, so it appears on the next close.
            Assert.Equal("False", utility.ReadIniValue("Settings", "NotShowNotification"));

            view.View.Window.PerformClose(null);
            notice = Presented<NotifyController>(view);
            Outlet<NSButton>(notice, "checkNotShow").PerformClick(null);
            Button(notice, "OK").PerformClick(null);
            Assert.Equal("True", utility.ReadIniValue("Settings", "NotShowNotification"));

            var next = ShowMainView();
            next.View.Window.PerformClose(null);
            // Once turned off, a later window closes without the notice.
            Assert.Empty(next.PresentedViewControllers);
        }
    }
}
