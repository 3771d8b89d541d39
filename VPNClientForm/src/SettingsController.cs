using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using AppKit;
using CoreAnimation;
using CoreGraphics;
using Foundation;

namespace VPNClientForm
{
    [Register("SettingsController")]
    public class SettingsController : NSViewController
    {
        private NSViewController _presentor;
        private string[] langList = new string[] { "en", "zh-Hans", "zh-Hant", "de", "es", "fr", "it", "ja", "ko", "nl", "pt-PT", "zh-Hans", "zh-Hant"};
        private string oldLang = "";
        private bool oldminWindow, oldautoLaunch;
        private int connectionTimeout = 60;
        private int oldconnectionTimeout;
        public EventHandler<bool> DialogAccepted;
        public NSViewController Presentor
        {
            get => _presentor;
            set => _presentor = value;
        }

        public SettingsController(IntPtr handle) : base(handle)
        {
        }

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();
            // The logs table follows the log list again when a view that showed it reappears.
            if (LogsTable.DataSource != null)
            {
                LogsTableDataSource.Instance().ReloadTable += DataSource_ReloadTable;
                DataSource_ReloadTable(this, EventArgs.Empty);
            }
        }

        public override void ViewWillDisappear()
        {
            LogsTableDataSource.Instance().ReloadTable -= DataSource_ReloadTable;
            base.ViewWillDisappear();
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

        #region Outlets

        [Outlet]
        private NSButton autoLaunchSwitch { get; set; }

        [Outlet]
        private NSButton btnClear { get; set; }

        [Outlet]
        private NSButton btnExport { get; set; }

        [Outlet]
        private NSButton btnLog { get; set; }

        [Outlet]
        private NSButton BtnSave { get; set; }

        [Outlet]
        private NSButton btnSetting { get; set; }

        [Outlet]
        private NSComboBox cbLang { get; set; }

        [Outlet]
        private NSBox lineLogs { get; set; }

        [Outlet]
        private NSBox lineSettings { get; set; }

        [Outlet]
        private NSTableView LogsTable { get; set; }

        [Outlet]
        private NSButton minWindowSwitch { get; set; }

        [Outlet]
        private NSTextField noDataLabel { get; set; }

        [Outlet]
        private NSTabView SettingTabs { get; set; }

        [Outlet]
        private NSButton Status_min1 { get; set; }

        [Outlet]
        private NSButton Status_min2 { get; set; }

        [Outlet]
        private NSButton Status_sec15 { get; set; }

        [Outlet]
        private NSButton Status_sec30 { get; set; }

        #endregion

        #region Override Methods

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            SettingTabs.DidSelect += SettingTabs_DidSelect;
            cbLang.DataSource = new LangDataSource();
            cbLang.Changed += CbLang_Changed;
            cbLang.SelectionChanged += CbLang_SelectionChanged;
            var obj = NSUserDefaults.StandardUserDefaults.ValueForKey(new NSString("AppleLanguages"));
            string pattern = @"[{()}\""\s\n]";
            string replacement = "";
            string input = obj.ToString();
            string result = Regex.Replace(input, pattern, replacement);
            var langTemp = result.Split(",", StringSplitOptions.None);
            string language = langTemp.Length > 0 ? langTemp[0] : "";

            if (String.IsNullOrEmpty(language) || !langList.Contains(language))
            {
                var culture = System.Globalization.CultureInfo.InstalledUICulture;
                language = culture.Name;
            }
            var info = (cbLang.DataSource as LangDataSource).ItemForValue(language);
            if (info == null)
            {
                info = (cbLang.DataSource as LangDataSource).ItemForValue("en");
            }

            cbLang.StringValue = info.Name;
            oldLang = info.Name;

            string minWindow = utility.ReadIniValue("Settings", "MinWindow");
            minWindowSwitch.State = (minWindow == "True") ? NSCellStateValue.On : NSCellStateValue.Off;
            oldminWindow = minWindowSwitch.State == NSCellStateValue.On;

            //auto-launch
            var bundleId = NSBundle.MainBundle.BundleIdentifier;
            var userDefaults = NSUserDefaults.StandardUserDefaults;
            var launchAtLogin = userDefaults.BoolForKey(bundleId + ".launchAtLogin");
            autoLaunchSwitch.State = (launchAtLogin) ? NSCellStateValue.On : NSCellStateValue.Off;
            oldautoLaunch = autoLaunchSwitch.State == NSCellStateValue.On;

            //save button
            BtnSave.Enabled = false;
            minWindowSwitch.Activated += MinWindowSwitch_Activated;
            autoLaunchSwitch.Activated += AutoLaunchSwitch_Activated;
            string value = utility.ReadIniValue("Settings", "ConnectionTimeout");
            if (!String.IsNullOrEmpty(value))
            {
                connectionTimeout = int.TryParse(value, out int parsed) ? parsed : 60;
            }
            oldconnectionTimeout = connectionTimeout;

            refreshTimeoutStatus();
            Status_min1.Title = "1 " + NSBundle.MainBundle.GetLocalizedString("min_label");
            Status_min2.Title = "2 " + NSBundle.MainBundle.GetLocalizedString("min_label");
            Status_sec15.Title = "15 " + NSBundle.MainBundle.GetLocalizedString("sec_label");
            Status_sec30.Title = "30 " + NSBundle.MainBundle.GetLocalizedString("sec_label");
            Status_min1.Activated += Status_min1_Activated;
            Status_min2.Activated += Status_min2_Activated;
            Status_sec15.Activated += Status_sec15_Activated;
            Status_sec30.Activated += Status_sec30_Activated;
        }

        private void Status_sec30_Activated(object sender, EventArgs e)
        {
            if (connectionTimeout != 30)
            {
                connectionTimeout = 30;
                refreshTimeoutStatus();
            }
        }

        private void Status_sec15_Activated(object sender, EventArgs e)
        {
            if (connectionTimeout != 15)
            {
                connectionTimeout = 15;
                refreshTimeoutStatus();
            }
        }

        private void Status_min2_Activated(object sender, EventArgs e)
        {
            if (connectionTimeout != 120)
            {
                connectionTimeout = 120;
                refreshTimeoutStatus();
            }
        }

        private void Status_min1_Activated(object sender, EventArgs e)
        {
            if (connectionTimeout != 60)
            {
                connectionTimeout = 60;
                refreshTimeoutStatus();
            }
        }

        private void refreshTimeoutStatus()
        {
            setStatusDown(Status_min1);
            setStatusDown(Status_min2);
            setStatusDown(Status_sec15);
            setStatusDown(Status_sec30);
            if (connectionTimeout == 15)
            {
                setStatusUp(Status_sec15);
            }
            else if (connectionTimeout == 30)
            {
                setStatusUp(Status_sec30);
            }
            else if (connectionTimeout == 60)
            {
                setStatusUp(Status_min1);
            }
            else if (connectionTimeout == 120)
            {
                setStatusUp(Status_min2);
            }
            BtnSave.Enabled = oldminWindow != (minWindowSwitch.State == NSCellStateValue.On) || oldautoLaunch != (autoLaunchSwitch.State == NSCellStateValue.On) || oldconnectionTimeout != connectionTimeout;

        }

        private void setStatusUp(NSButton nSButton)
        {
            nSButton.SetButtonType(NSButtonType.MomentaryChange);
            nSButton.BezelStyle = NSBezelStyle.SmallSquare;
            nSButton.Bordered = false;
            nSButton.ContentTintColor = NSColor.White;
            nSButton.Layer = new CALayer
            {
                Frame = nSButton.Bounds,
                BackgroundColor = NSColor.FromRgb(3, 169, 244).CGColor,
                BorderColor = NSColor.FromRgb(3, 169, 244).CGColor,
                CornerRadius = 4.0f,
                BorderWidth = 1.0f
            };
        }

        private void setStatusDown(NSButton nSButton)
        {
            nSButton.SetButtonType(NSButtonType.MomentaryChange);
            nSButton.BezelStyle = NSBezelStyle.SmallSquare;
            nSButton.Bordered = false;
            nSButton.ContentTintColor = NSColor.WindowFrameText;
            nSButton.Layer = new CALayer
            {
                Frame = nSButton.Bounds,
                BorderColor = NSColor.SystemGray.CGColor,
                CornerRadius = 4.0f,
                BorderWidth = 1.0f
            };
        }

        private void AutoLaunchSwitch_Activated(object sender, EventArgs e)
        {
            BtnSave.Enabled = oldminWindow != (minWindowSwitch.State == NSCellStateValue.On) || oldautoLaunch != (autoLaunchSwitch.State == NSCellStateValue.On) || oldconnectionTimeout != connectionTimeout;
        }

        private void MinWindowSwitch_Activated(object sender, EventArgs e)
        {
            BtnSave.Enabled = oldminWindow != (minWindowSwitch.State == NSCellStateValue.On) || oldautoLaunch != (autoLaunchSwitch.State == NSCellStateValue.On) || oldconnectionTimeout != connectionTimeout;
        }

        private void SettingTabs_DidSelect(object sender, NSTabViewItemEventArgs e)
        {
            if (SettingTabs.Items[1].TabState == NSTabState.Selected)
            {
                if (LogsTable.DataSource == null)
                {
                    LogsTableDataSource dataSource = LogsTableDataSource.Instance();
                    LogsTable.DataSource = dataSource;
                    LogsTable.Delegate = new LogsTableDelegate(dataSource);
                    dataSource.ReloadTable += DataSource_ReloadTable;
                    LogsTable.ReloadData();
                }
                btnClear.Enabled = btnExport.Enabled = LogsTableDataSource.Instance().Logs.Count > 0;
                noDataLabel.Hidden = btnClear.Enabled;
                noDataLabel.StringValue = NSBundle.MainBundle.GetLocalizedString("noData");
            }
        }

        private void DataSource_ReloadTable(object sender, EventArgs e)
        {
            BeginInvokeOnMainThread(delegate
            {
                LogsTable.ReloadData();
                btnClear.Enabled = btnExport.Enabled = LogsTableDataSource.Instance().Logs.Count > 0;
                noDataLabel.Hidden = btnClear.Enabled;
            });
        }

        private void CbLang_SelectionChanged(object sender, EventArgs e)
        {
            var storyboard = NSStoryboard.FromName("Main", null);
            var restartController = storyboard.InstantiateControllerWithIdentifier("RestartInfoController") as VPNClientForm.Base.lproj.RestartInfoController;
            restartController.Presentor = this;
            restartController.DialogAccepted += (s, accepted) =>
            {
                if (accepted)
                {
                    var index = cbLang.SelectedIndex;
                    var selectedInfo = (cbLang.DataSource as LangDataSource).ItemForIndex(index);
                    if (selectedInfo != null)
                    {
                        NSUserDefaults.StandardUserDefaults.SetValueForKey(NSArray.FromObjects(selectedInfo.Value), new NSString("AppleLanguages"));
                    }
                    NSUserDefaults.StandardUserDefaults.Synchronize();

                    var startInfo = new ProcessStartInfo
                    {
                        FileName = NSBundle.MainBundle.ExecutablePath,
                        Arguments = NSProcessInfo.ProcessInfo.Arguments[0],
                        UseShellExecute = true,
                        CreateNoWindow = true
                    };
                    try
                    {
                        Process.Start(startInfo);
                        NSApplication.SharedApplication.Terminate(null);
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                    }
                }
                else
                {
                    cbLang.SelectionChanged -= CbLang_SelectionChanged;
                    cbLang.DeselectItem(cbLang.SelectedIndex);
                    cbLang.StringValue = oldLang;
                    cbLang.SelectionChanged += CbLang_SelectionChanged;
                }
            };
            PresentViewControllerAsModalWindow(restartController);
        }

        private void CbLang_Changed(object sender, EventArgs e)
        {
        }

        #endregion

        [Action("btnSave_Click:")]
        private void btnSave_Click(NSObject sender)
        {
            utility.WriteIniValue("Settings", "MinWindow", minWindowSwitch.State == NSCellStateValue.On ? "True" : "False");
            utility.WriteIniValue("Settings", "ConnectionTimeout", connectionTimeout.ToString());

            //auto-launch
            bool launchAtLogin = autoLaunchSwitch.State == NSCellStateValue.On;
            var bundleId = NSBundle.MainBundle.BundleIdentifier;
            NSUserDefaults.StandardUserDefaults.SetBool(launchAtLogin, bundleId + ".launchAtLogin");

            if (autoLaunchSwitch.State == NSCellStateValue.On)
            {
                var appPath = NSBundle.MainBundle.BundlePath;
                var script = $"tell application \"System Events\" to make login item at end with properties {{path:\"{appPath}\", hidden:false}}";
                ExecuteScript(script);
            }
            else
            {
                var appName = NSBundle.MainBundle.InfoDictionary["CFBundleName"].ToString();
                var script = $"tell application \"System Events\" to delete login item \"{appName}\"";
                ExecuteScript(script);
            }

            //lang
            var index = cbLang.SelectedIndex;
            var selectedInfo = (cbLang.DataSource as LangDataSource).ItemForIndex(index);
            if (selectedInfo != null)
            {
                NSUserDefaults.StandardUserDefaults.SetValueForKey(NSArray.FromObjects(selectedInfo.Value), new NSString("AppleLanguages"));
            }

            NSUserDefaults.StandardUserDefaults.Synchronize();

            Presentor.DismissViewController(this);
        }

        [Action("changeLogTab:")]
        private void changeLogTab(NSObject sender)
        {
            SettingTabs.SelectAt(1);
            lineSettings.Hidden = true;
            lineLogs.Hidden = false;
            btnSetting.ContentTintColor = NSColor.FromName("ColorTabInactive");
            btnLog.ContentTintColor = NSColor.FromName("ColorTabActive");
        }

        [Action("changeSettingTab:")]
        private void changeSettingTab(NSObject sender)
        {
            SettingTabs.SelectAt(0);
            lineLogs.Hidden = true;
            lineSettings.Hidden = false;
            btnLog.ContentTintColor = NSColor.FromName("ColorTabInactive");
            btnSetting.ContentTintColor = NSColor.FromName("ColorTabActive");
        }

        [Action("clear_Click:")]
        private void clear_Click(NSObject sender)
        {
            LogsTableDataSource.Instance().ClearLogs();
            utility.clearCurrentSysLog();
        }

        [Action("export_Click:")]
        private void export_Click(NSObject sender)
        {
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            int day = DateTime.Now.Day;
            string defaultFileName = $"SecuPointLogs{year}{month}{day}.csv";
            var dlg = new NSSavePanel();
            dlg.AllowedFileTypes = new[] { "csv" };
            dlg.NameFieldStringValue = defaultFileName;

            dlg.BeginSheet(NSApplication.SharedApplication.MainWindow, result =>
            {
                if (result == (int)NSModalResponse.OK)
                {
                    LogsTableDataSource.Instance().Export2CSV(dlg.Filename);
                }
            });
        }

        private bool ExecuteScript(string scriptContent)
        {

            bool success = false;
            string tempPath = Path.GetTempFileName();
            File.WriteAllText(tempPath, scriptContent);
            try
            {
                using var process = new Process();

                process.StartInfo.FileName = "/usr/bin/osascript";
                process.StartInfo.Arguments = tempPath;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.UseShellExecute = false;
                process.Start();
                process.WaitForExit();

                if (process.ExitCode == 0)
                {
                    System.Console.WriteLine("Run at login Script executed successfully.");
                    success = true;
                }
                else
                {
                    System.Console.WriteLine("Run at login Script executed failed.");
                    success = false;
                }
            }
            finally
            {
                File.Delete(tempPath);
            }
            return success;
        }

        private void ReleaseDesignerOutlets()
        {
            if (autoLaunchSwitch != null)
            {
                autoLaunchSwitch.Dispose();
                autoLaunchSwitch = null;
            }

            if (btnClear != null)
            {
                btnClear.Dispose();
                btnClear = null;
            }

            if (btnExport != null)
            {
                btnExport.Dispose();
                btnExport = null;
            }

            if (btnLog != null)
            {
                btnLog.Dispose();
                btnLog = null;
            }

            if (BtnSave != null)
            {
                BtnSave.Dispose();
                BtnSave = null;
            }

            if (btnSetting != null)
            {
                btnSetting.Dispose();
                btnSetting = null;
            }

            if (cbLang != null)
            {
                cbLang.Dispose();
                cbLang = null;
            }

            if (lineLogs != null)
            {
                lineLogs.Dispose();
                lineLogs = null;
            }

            if (lineSettings != null)
            {
                lineSettings.Dispose();
                lineSettings = null;
            }

            if (LogsTable != null)
            {
                LogsTable.Dispose();
                LogsTable = null;
            }

            if (minWindowSwitch != null)
            {
                minWindowSwitch.Dispose();
                minWindowSwitch = null;
            }

            if (SettingTabs != null)
            {
                SettingTabs.Dispose();
                SettingTabs = null;
            }

            if (Status_min1 != null)
            {
                Status_min1.Dispose();
                Status_min1 = null;
            }

            if (Status_min2 != null)
            {
                Status_min2.Dispose();
                Status_min2 = null;
            }

            if (Status_sec15 != null)
            {
                Status_sec15.Dispose();
                Status_sec15 = null;
            }

            if (Status_sec30 != null)
            {
                Status_sec30.Dispose();
                Status_sec30 = null;
            }

            if (noDataLabel != null)
            {
                noDataLabel.Dispose();
                noDataLabel = null;
            }
        }
    }
}

namespace VPNClientForm
{



    class LangDataSource : NSComboBoxDataSource
    {
        private List<CategoryInfo> LangList = new List<CategoryInfo>();

        public LangDataSource()
        {
            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "English", Value = "en" });

            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "简体中文", Value = "zh-Hans" });

            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "繁體中文", Value = "zh-Hant" });

            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "Nederlands", Value = "nl" });

            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "Français", Value = "fr" });

            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "Deutsch", Value = "de" });

            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "Italiano", Value = "it" });
            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "日本語", Value = "ja" });
            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "한국어", Value = "ko" });
            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "Português", Value = "pt-PT" });
            LangList.Add(new VPNClientForm.CategoryInfo() { Name = "Español", Value = "es" });
        }

        public override nint ItemCount(NSComboBox comboBox)
        {
            return LangList.Count;
        }

        public override NSObject ObjectValueForItem(NSComboBox comboBox, nint index)
        {
            return NSObject.FromObject(LangList[(int)index].Name);
        }

        public override nint IndexOfItem(NSComboBox comboBox, string value)
        {
            return LangList.FindIndex(n => n.Name.Equals(value, StringComparison.CurrentCultureIgnoreCase));
        }

        public override string CompletedString(NSComboBox comboBox, string uncompletedString)
        {
            var name = LangList.Find(n => n.Name.StartsWith(uncompletedString, StringComparison.CurrentCultureIgnoreCase));
            if (name != null)
            {
                return name.Name;
            }
            return uncompletedString;
        }

        public CategoryInfo ItemForValue(string value)
        {
            var LangInfo = LangList.Find(n => n.Value.Equals(value, StringComparison.CurrentCultureIgnoreCase));
            return LangInfo;
        }

        public CategoryInfo ItemForIndex(nint index)
        {
            if (index == -1)
                return null;
            var LangInfo = LangList[(int)index];
            return LangInfo;
        }
    }

    public class LogsTableDataSource : NSTableViewDataSource
    {
        private static LogsTableDataSource logTableDataSource;
        public System.Collections.ObjectModel.ObservableCollection<LogInfo> Logs = new System.Collections.ObjectModel.ObservableCollection<LogInfo>();

        private LogsTableDataSource()
        {
        }

        public static LogsTableDataSource Instance()
        {
            if (logTableDataSource == null)
            {
                logTableDataSource = new LogsTableDataSource();
            }
            return logTableDataSource;
        }

        public event EventHandler ReloadTable;

        public void loadLogs()
        {
            var path = Path.Combine(utility.appSandboxPath, "Logs");
            var logPath = Path.Combine(path, "DalvoRaVPN.log");
            if (File.Exists(logPath))
            {
                var lines = File.ReadAllLines(logPath);
                // Posted to the main thread, where the log table reads the list and new lines are added.
                BeginInvokeOnMainThread(delegate
                {
                    for (int j = 0; j + 1 < lines.Length; j += 2)
                    {
                        AddLog(lines[j], lines[j + 1], false);
                    }
                    ReloadTable?.Invoke(this, new EventArgs());
                });
            }
        }

        public void AddLog(string logHead, string message, bool refresh)
        {
            string pattern = @"(?<=\[)(.+?)(?=\])";
            MatchCollection matches = Regex.Matches(logHead, pattern);
            LogInfo log = new LogInfo();
            if (matches.Count >= 3)
            {
                var profileName = ProfileTableDataSource.Instance().getProfileName(matches[1].Groups[1].Value);

                if (profileName != null && profileName != "")
                {
                    log.LogType = matches[0].Groups[1].Value;
                    log.ProfileServer = profileName;
                    log.LogTime = matches[2].Groups[1].Value;
                    log.Message = message;
                    log.Message = log.Message.TrimEnd('\t');
                    log.Message = log.Message.Replace("\t", "\n");
                    Logs.Insert(0, log);
                    while (Logs.Count > 1500)
                    {
                        Logs.RemoveAt(Logs.Count - 1);
                    }
                    if (refresh)
                    {
                        ReloadTable?.Invoke(this, new EventArgs());
                    }
                }
            }
        }

        public override nint GetRowCount(NSTableView tableView)
        {
            return Logs.Count;
        }

        public nfloat GetItemHeight(int index)
        {
            if (Logs.Count <= 0)
            {
                return 15;
            }
            var log = Logs[index];
            string[] lines = log.Message.Split("\n", StringSplitOptions.RemoveEmptyEntries);
            int totalLines = lines.Length;
            return totalLines * 15;
        }

        public void Export2CSV(string csvFilePath)
        {
            using (StreamWriter writer = new StreamWriter(csvFilePath))
            {
                writer.WriteLine($",{NSBundle.MainBundle.GetLocalizedString("log_time")}, {NSBundle.MainBundle.GetLocalizedString("profileServer")}, {NSBundle.MainBundle.GetLocalizedString("log_message")}");
                // A field with a comma or quote is quoted, its quotes doubled.
                string Field(string value) => value.Contains(',') || value.Contains('"') ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
                foreach (LogInfo log in Logs)
                {
                    var tempMessage = Field(log.LogType) + "," + Field(log.LogTime) + "," + Field(log.ProfileServer) + "," + Field(log.Message.Replace("\n", "\t"));
                    writer.WriteLine(tempMessage);
                }
            }
        }

        public void ClearLogs()
        {
            Logs.Clear();
            ReloadTable?.Invoke(this, new EventArgs());
        }
    }
}
