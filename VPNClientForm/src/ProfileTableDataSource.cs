/*
 * Keeps the single list of VPN profiles behind the profile table and saves part of each profile to
 * a JSON file in the app sandbox. It also turns messages from the helper's UDP client into profile
 * state. Construction loads the saved profiles and subscribes to HelperCommandReceived. Each
 * command is matched by ProfileIndex and routed to a handler that updates Status, ProcessValue,
 * IsConnected, Detail or SubnetList, writes a log entry, and raises ReloadTable so the UI redraws.
 * Edits to profiles rewrite the whole JSON file, and log rows reach LogsTableDataSource on the
 * main thread.
 */
using System;
using AppKit;
using CoreGraphics;
using System.Collections.Generic;
using Foundation;
using CommonData;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace VPNClientForm
{
	public class ProfileTableDataSource : NSTableViewDataSource
	{
		/// <summary>
		/// The single instance, created on the first call to Instance().
		/// </summary>
		private static ProfileTableDataSource profileTableDataSource;
        /// <summary>
        /// The file holding the saved profile fields; it is read once at construction and fully
        /// rewritten by saveJSONObject.
        /// </summary>
        private string profileDataPath = Path.Combine(utility.appSandboxPath, "profileData");
        /// <summary>
        /// Table row numbers are list positions: GetRowCount returns Count and CheckCanConnect
        /// compares list positions to a row.
        /// </summary>
        public List<ProfileInfo> ProfileList = new List<ProfileInfo>();
        private UDPClient socketClient = UDPClient.Instance();
        /// <summary>
        /// Maps a route destination to its netmask. It is filled from an OPTIONS log block and read
        /// when a later CAPTURED OPTIONS block builds a profile's subnet list, so the OPTIONS block
        /// must arrive first for masks to be found.
        /// </summary>
        private Dictionary<string, string> subnetDic = new Dictionary<string, string>();
        /// <summary>
        /// Copies only the saved fields into new ProfileInfo objects; status, progress and
        /// connection details start at their defaults.
        /// </summary>
        private ProfileTableDataSource()
        {
            var profiles = GetSimpleProfileList();
            if (profiles != null)
            {
                for (int i = 0; i < profiles.Count; i++) 
                {
                    ProfileInfo info = new ProfileInfo();
                    info.ProfileName = profiles[i].ProfileName;
                    info.VPNServer = profiles[i].VPNServer;
                    info.IsSaved = profiles[i].IsSaved;
                    info.UserName = profiles[i].UserName;
                    info.ProfilePath = profiles[i].ProfilePath;
                    info.ProfileIndex = profiles[i].ProfileIndex;
                    info.md5String = profiles[i].md5String;
                    ProfileList.Add(info);
                }
            }
            // Subscribes once, because the constructor only runs for the single instance.
            socketClient.HelperCommandReceived += SocketClient_HelperCommandReceived;
        }
        /// <summary>
        /// Returns an empty list when the file is missing. A file holding JSON null deserializes to
        /// null, which the constructor checks for.
        /// </summary>
        private List<SavedProfile> GetSimpleProfileList()
        {
            if (File.Exists(profileDataPath))
            {
                string savedJSON = File.ReadAllText(profileDataPath, Encoding.UTF8);
                return (JsonConvert.DeserializeObject<List<SavedProfile>>(savedJSON));
            }
            return new List<SavedProfile>();
        }
        public static ProfileTableDataSource Instance()
        {
            if (profileTableDataSource == null)
            {
                profileTableDataSource = new ProfileTableDataSource();
            }
            return profileTableDataSource;
        }

        public event EventHandler ReloadTable;
        public event EventHandler CloseWindow;

        /// <summary>
        /// Every profile whose index matches handles the command, so duplicate indexes would each
        /// receive it.
        /// </summary>
        private void SocketClient_HelperCommandReceived(object sender, HelperCommand info)
        {
            for (int i = 0; i < this.ProfileList.Count; i++)
            {
                if (info.ProfileIndex == ProfileList[i].ProfileIndex)
                {
                    if (info.Command == "LogReceived")
                    {
                        SocketClient_LogReceived(ProfileList[i], info.Message);
                    }
                    else if (info.Command == "ConnectionTimedOut")
                    {
                        SocketClient_ConnectionTimedOut(ProfileList[i], EventArgs.Empty);
                    }
                    else if (info.Command == "DownloadFailed")
                    {
                        SocketClient_DownloadFailed(ProfileList[i], info.Message);
                    }
                    else if (info.Command == "ConnectionEstablished")
                    {
                        SocketClient_ConnectionEstablished(ProfileList[i], EventArgs.Empty);
                    }
                    else if (info.Command == "ConnectionClosed")
                    {
                        SocketClient_ConnectionClosed(ProfileList[i], EventArgs.Empty);
                    }
                    else if (info.Command == "MD5Changed")
                    {
                        this.UpdateMd5(info.ProfileIndex, info.Message);
                    }
                    else if (info.Command == "ProcessValue")
                    {
                        // Progress only moves forward: with a current value of 40, "30" is
                        // ignored, "60" sets 60, and a non-numeric message changes nothing.
                        int value = 0;
                        if (int.TryParse(info.Message, out value))
                        {
                            if (ProfileList[i].ProcessValue < value)
                            {
                                ProfileList[i].ProcessValue = value;
                            }
                        }
                    }
                }
            }
        }

        private void SocketClient_LogReceived(ProfileInfo curProfile, string e)
        {
            // Any message for a profile lifts its progress to at least 10.
            if (curProfile.ProcessValue < 10)
            {
                curProfile.ProcessValue = 10;
            }
            if (e.StartsWith("LOG:"))
            {
                // Skips the four-character prefix plus one more character before trimming, so
                // "LOG: text" yields "text".
                string logLine = e.Substring(5).Trim();
                if (String.IsNullOrEmpty(logLine))
                {
                    return;
                }
                // A case-insensitive match on "WARN" also covers "WARNING"; every other non-empty
                // line is logged as info.
                if (logLine.Contains("WARN", StringComparison.CurrentCultureIgnoreCase) || logLine.Contains("WARNING", StringComparison.CurrentCultureIgnoreCase))
                {
                    WriteVPNLog(curProfile.ProfileIndex, "warning", logLine);
                }
                else
                {
                    WriteVPNLog(curProfile.ProfileIndex, "info", logLine);
                }
                if (logLine.StartsWith("Session is ACTIVE"))
                {
                    if (curProfile != null)
                    {
                        curProfile.Status = VPNStatus.AquiredIP;
                        // Receiving "Session is ACTIVE" marks the IP as acquired and puts progress
                        // halfway at 50.
                        curProfile.ProcessValue = 50;
                    }
                }
                if (logLine.StartsWith("Contacting"))
                {
                    // Peer is built from the second and fourth space-separated fields, so
                    // "Contacting host:443 via UDP" gives "host:443 UDP"; the line needs at least
                    // four fields.
                    string[] strArrayArg = logLine.Split(" ");
                    curProfile.Detail.Peer = strArrayArg[1] + " " + strArrayArg[3];
                }
                if (logLine.StartsWith("Creds:"))
                {
                    // Drops "Creds:" plus one more character, then expects a "user/password" pair
                    // in which either side may be an empty marker.
                    logLine = logLine.Substring(7);
                    string[] strArrayArg = logLine.Split("/");
                    // Either credential reported empty causes a disconnect request and a table
                    // reload; Status is left as it was.
                    if (strArrayArg[0] == "UsernameEmpty" || strArrayArg[1] == "PasswordEmpty")
                    {
                        UICommand command = new UICommand();
                        command.Command = "DisConnect";
                        command.ProfileIndex = curProfile.ProfileIndex;
                        socketClient.SendMessage(command);
                        ReloadTable?.Invoke(this, new EventArgs());
                    }
                }
                if (logLine.StartsWith("OPTIONS"))
                {
                    // Each OPTIONS block replaces the whole map.
                    this.subnetDic.Clear();
                    string[] tmpArray = logLine.Split("\n");
                    for (int i = 0; i < tmpArray.Length; i++)
                    {
                        if (tmpArray[i].IndexOf("[route]") != -1)
                        {
                            string[] tmpSubArray = tmpArray[i].Split(" ");
                            // Only lines with exactly four space-separated fields are used. Fields
                            // three and four, stripped of their first and last characters, become
                            // key and value, so "[dest]" and "[mask]" map dest to mask.
                            if (tmpSubArray.Length == 4)
                            {
                                try
                                {
                                    // A duplicate key or a field too short to strip throws, and
                                    // the catch skips that line, so the first mapping for a
                                    // destination is kept.
                                    this.subnetDic.Add(tmpSubArray[2].Substring(1, tmpSubArray[2].Length - 2), tmpSubArray[3].Substring(1, tmpSubArray[3].Length - 2));
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                    }
                }
                // Reads values from the line after each header, so each header below expects more
                // lines to follow.
                if (logLine.StartsWith("CAPTURED OPTIONS"))
                {
                    string[] strArray = logLine.Split("\n");
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        if (strArray[i].StartsWith("Tunnel Addresses:"))
                        {
                            string[] strArray2 = strArray[i + 1].Split("->");
                            // Takes the text before "->" and then before "/", so "client/24 -> gw"
                            // gives "client".
                            curProfile.Detail.ClientIP = strArray2[0].Split("/")[0].Trim();
                        }

                        if (strArray[i].StartsWith("DNS Servers:"))
                        {
							// A second DNS server is appended only when the line after it has no
							// ':', so a following header line is not taken as a server; two lines
							// must follow the header.
							curProfile.Detail.DNSServer = strArray[i+1].Trim();
							if(!strArray[i+2].Contains(":"))
                            {
								curProfile.Detail.DNSServer += (", " + strArray[i+2].Trim());
                            }
                        }

                        if (strArray[i].StartsWith("Reroute Gateway:"))
                        {
                            // Gives Full Tunnel when the line contains the ENABLE REROUTE_GW
                            // marker and Split Tunnel otherwise.
                            if (strArray[i].IndexOf("ENABLE REROUTE_GW") != -1)
                            {
                                curProfile.Detail.TunnelMode = "Full Tunnel";
                            }
                            else
                            {
                                curProfile.Detail.TunnelMode = "Split Tunnel";
                            }
                        }
                        if (strArray[i].StartsWith("Add Routes:"))
                        {
                            // Replaces any earlier subnet list for this profile instead of
                            // appending to it.
                            curProfile.SubnetList = new ObservableCollection<subnet>();
                            var line = strArray[i + 1];
                            // Reads route lines until one starts with "Exclude Routes:", which may
                            // follow the header at once; without that line the index runs past the
                            // array and throws. A destination not found in the OPTIONS map gets a
                            // host mask.
                            while (!line.StartsWith("Exclude Routes:"))
                            {

                                subnet sub = new subnet();
                                // The destination is the text before "/" on each route line.
                                string[] tmpArray = line.Split("/");
                                sub.Destination = tmpArray[0].Trim();
                                if (this.subnetDic.ContainsKey(sub.Destination))
                                {
                                    sub.Netmask = this.subnetDic[sub.Destination];
                                }
                                else
                                {
                                    sub.Netmask = "255.255.255.255";
                                }
                                curProfile.SubnetList.Add(sub);

                                // Advancing i here makes the outer loop skip the route lines
                                // already consumed.
                                i++;
                                line = strArray[i + 1];
                            }
                            if (curProfile.Detail.TunnelMode == "Full Tunnel")
                            {
                                subnet sub2 = new subnet();
                                sub2.Destination = "0.0.0.0";
                                sub2.Netmask = "0.0.0.0";
                                curProfile.SubnetList.Add(sub2);
                            }
                        }
                    }
                }
                if (logLine.StartsWith("TUN Error:"))
                {
                    curProfile.Status = VPNStatus.TUNError;
                    curProfile.ProcessValue = 100;
                    curProfile.IsConnected = false;
                    // Drops exactly the ten characters of "TUN Error:" and keeps the trimmed
                    // remainder as the error shown to the user.
                    logLine = logLine.Substring(10);
                    curProfile.ErrorMsg = logLine.Trim();
                    UICommand command = new UICommand();
                    command.Command = "DisConnect";
                    command.ProfileIndex = curProfile.ProfileIndex;
                    socketClient.SendMessage(command);
                    ReloadTable?.Invoke(this, new EventArgs());
                }
                // AUTH_FAILED anywhere in the line ends the attempt as failed and asks the helper
                // to disconnect.
                if (logLine.Contains("AUTH_FAILED"))
                {
                    curProfile.Status = VPNStatus.AttemptFailed;
                    curProfile.ProcessValue = 100;
                    curProfile.IsConnected = false;
                    UICommand command = new UICommand();
                    command.Command = "DisConnect";
                    command.ProfileIndex = curProfile.ProfileIndex;
                    socketClient.SendMessage(command);
                    ReloadTable?.Invoke(this, new EventArgs());
                }
                if (logLine.Contains("Server poll timeout"))
                {
                    // Each poll timeout counts as a retry. The first two raise progress to at
                    // least 30 and 60, and the third marks the profile as timed out and
                    // disconnects it.
                    curProfile.RetryTimes = curProfile.RetryTimes + 1;
                    if (curProfile.RetryTimes == 3)
                    {
                        curProfile.Status = VPNStatus.TimeOut;
                        curProfile.ProcessValue = 100;
                        curProfile.IsConnected = false;
                        UICommand command = new UICommand();
                        command.Command = "DisConnect";
                        command.ProfileIndex = curProfile.ProfileIndex;
                        socketClient.SendMessage(command);
                        ReloadTable?.Invoke(this, new EventArgs());
                    }
                    else
                    {
                        if (curProfile.ProcessValue < 30 * curProfile.RetryTimes)
                        {
                            curProfile.ProcessValue = 30 * curProfile.RetryTimes;
                        }
                    }
                }
            }
            if (e.StartsWith("STAT:"))
            {
                // Drops "STAT:" plus one more character, then splits "NAME=value".
                string logLine = e.Substring(6);
                string[] sArray = logLine.Split("=");
                if (sArray[0] == "BYTES_IN")
                {
                    // Keeps both the running total and the change since the previous report: a
                    // total of 1000 followed by 1500 gives a change of 500.
                    curProfile.Detail.BytesRd = Convert.ToDouble(sArray[1]) - curProfile.Detail.BytesR;
                    curProfile.Detail.BytesR = Convert.ToDouble(sArray[1]);
                }
                if (sArray[0] == "BYTES_OUT")
                {
                    curProfile.Detail.BytesSd = Convert.ToDouble(sArray[1]) - curProfile.Detail.BytesS;
                    curProfile.Detail.BytesS = Convert.ToDouble(sArray[1]);
                }
                if (sArray[0] == "PACKETS_IN")
                {
                    curProfile.Detail.PacketsR = sArray[1];
                }
                if (sArray[0] == "PACKETS_OUT")
                {
                    curProfile.Detail.PacketsS = sArray[1];
                }
                // Converts ticks to milliseconds and then to whole seconds since the connection
                // was made. Duration is refreshed on every STAT line, whatever its name.
                long Dseconds = (DateTime.Now.Ticks / 10000 - curProfile.Detail.ConnectedTime / 10000)/1000;
                int hour = (int)Dseconds / 3600;
                int minute = (int)(Dseconds - hour * 60 * 60) / 60;
                int second = (int)(Dseconds - hour * 60 * 60 - minute * 60);
                // Zero-pads each part, so 3725 seconds gives 1 h, 2 min, 5 s and shows as
                // "01:02:05"; hours above 99 show more digits.
                curProfile.Detail.Duration = (hour < 10 ? "0" + hour.ToString() : hour.ToString()) + ":" + (minute < 10 ? "0" + minute.ToString() : minute.ToString()) + ":" + (second < 10 ? "0" + second.ToString() : second.ToString());
            }
        }

        private void SocketClient_ConnectionTimedOut(ProfileInfo curProfile, EventArgs e)
           {
            WriteVPNLog(curProfile.ProfileIndex, "critical", "The VPN connection has been Timedout.");

            // Progress of 100 marks an attempt that has already ended, so a late timeout only adds
            // the log line.
            if (curProfile.ProcessValue != 100)
            {
                curProfile.Status = VPNStatus.TimeOut;
                curProfile.IsConnected = false;
                curProfile.ProcessValue = 100;
                ReloadTable?.Invoke(this, new EventArgs());
            }
        }

        private void SocketClient_ConnectionEstablished(ProfileInfo curProfile, EventArgs e)
       {
            WriteVPNLog(curProfile.ProfileIndex, "info", "The connection established.");
            if (curProfile != null)
            {
                curProfile.Status = VPNStatus.Connected;
                curProfile.IsConnected = true;
                curProfile.ProcessValue = 100;
                curProfile.Detail.ConnectedTime = DateTime.Now.Ticks;
                // Asks the helper for status right after connecting.
                var command = new UICommand();
                command.Command = "GetStatus";
                command.ProfileIndex = curProfile.ProfileIndex;
                socketClient.SendMessage(command);

                ReloadTable?.Invoke(this, new EventArgs());
            }

            var minWin = utility.ReadIniValue("Settings", "MinWindow");

            // The window is closed only when the MinWindow setting holds exactly "True".
            if (minWin == "True")
            {
                CloseWindow?.Invoke(this, new EventArgs());
            }
        }

        private void SocketClient_ConnectionClosed(ProfileInfo curProfile, EventArgs e)
        {
            WriteVPNLog(curProfile.ProfileIndex, "info", "The connection closed.");
            if (curProfile != null)
            {
                curProfile.IsConnected = false;
                // If the attempt was still in progress, the close is treated as an error with a
                // generic message; after a finished attempt only IsConnected is cleared.
                if (curProfile.ProcessValue != 100)
                {
                    curProfile.ProcessValue = 100;
                    curProfile.Status = VPNStatus.Other;
                    curProfile.ErrorMsg = "Disconnected from VPN";
                }
            }

            ReloadTable?.Invoke(this, new EventArgs());
        }

        private void SocketClient_DownloadFailed(ProfileInfo curProfile, string e)
        {
            curProfile.IsConnected = false;
            curProfile.ProcessValue  = 100;
            // An empty message gives a generic failed-download status and log entry; otherwise the
            // helper's message becomes both the shown error and the log text.
            if (String.IsNullOrEmpty(e))
            {
                curProfile.Status = VPNStatus.AttemptFailed;

                WriteVPNLog(curProfile.ProfileIndex, "critical", "Download Profile File Failed.");
            }
            else
            {
                curProfile.Status = VPNStatus.Other;
                curProfile.ErrorMsg = e;
                WriteVPNLog(curProfile.ProfileIndex, "critical", e);
            }
            ReloadTable?.Invoke(this, new EventArgs());
        }



        private void WriteVPNLog(string ProfileIndex, string type, string message)
        {
            // The header has the form "[type][index][local time]" and goes to both the system log
            // and the log table.
            string logHead = "[" + type + "]" + "[" + ProfileIndex + "]" + "[" + DateTime.Now.ToString() + "]";
            utility.writeSysLog(logHead, message);

			// Log table updates are posted to the main thread, where the log table reads the list.
			BeginInvokeOnMainThread(() =>
			{
                LogsTableDataSource.Instance().AddLog(logHead, message, true);
			});
        }

        public override nint GetRowCount(NSTableView tableView)
        {
            return ProfileList.Count;
        }
        /// <summary>
        /// Returns -1 without changes when the name already exists, and 0 after adding and saving.
        /// The new index is the current tick count as a string, and ProfilePath is left unset.
        /// </summary>
        public int AddProfile(string profileName, string vpnServer)
        {
            for (int i = 0; i < ProfileList.Count; i++)
            {
                if (ProfileList[i].ProfileName == profileName)
                {
                    return -1;
                }
            }
            ProfileInfo curProfile = new ProfileInfo();
            curProfile.ProfileIndex = DateTime.Now.Ticks.ToString();
            curProfile.ProfileName = profileName;
            curProfile.VPNServer = vpnServer;

            ProfileList.Add(curProfile);
            this.saveJSONObject();
            ReloadTable?.Invoke(this, new EventArgs());
            return 0;
        }
        public void DelProfile(string profileName)
        {
            // Walks backwards so RemoveAt does not shift unvisited entries, and removes every
            // entry with the name. It saves and reloads even when nothing matched.
            for (int i = ProfileList.Count - 1; i >= 0 ; i--)
            {
                if (ProfileList[i].ProfileName == profileName)
                {
                    ProfileList.RemoveAt(i);
                }
            }
            this.saveJSONObject();
            ReloadTable?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Sets both fields on every profile with the name. The user name is kept in memory either
        /// way but only written to disk when IsSaved is true.
        /// </summary>
        public void UpdateAuth(string profileName ,bool IsSaved, string userName)
        {
            for (int i = 0; i < ProfileList.Count; i++)
            {
                if (ProfileList[i].ProfileName == profileName)
                {
                    ProfileList[i].IsSaved = IsSaved;
                    ProfileList[i].UserName = userName;
                }
            }
            this.saveJSONObject();
            ReloadTable?.Invoke(this, new EventArgs());
        }
        public bool CheckExist(string profileName)
        {
            for (int i = 0; i < ProfileList.Count; i++)
            {
                if (ProfileList[i].ProfileName == profileName)
                {
                    return true;
                }
            }
            return false;
        }
        public void UpdateProfileName(string ProfileIndex,string newProfileName)
        {
            // An empty name or a name already used by another profile only reloads the table,
            // which redraws the name still in the list. Renaming a profile to its own name is
            // allowed.
            if (String.IsNullOrEmpty(newProfileName))
            {
                ReloadTable?.Invoke(this, new EventArgs());
                return;
            }

            for (int i = 0; i < ProfileList.Count; i++)
            {
                if (ProfileList[i].ProfileName == newProfileName && ProfileList[i].ProfileIndex != ProfileIndex)
                {
                    ReloadTable?.Invoke(this, new EventArgs());
                    return;
                }
            }

            for (int i = 0; i < ProfileList.Count; i++)
            {
                if (ProfileList[i].ProfileIndex == ProfileIndex)
                {
                    ProfileList[i].ProfileName  = newProfileName;
                }
            }
            this.saveJSONObject();
            ReloadTable?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Stores the MD5 string for the matching profile and saves it at once, so it survives a
        /// restart.
        /// </summary>
        private void UpdateMd5(string ProfileIndex, string md5String)
        {
            for (int i = 0; i < ProfileList.Count; i++)
            {
                if (ProfileList[i].ProfileIndex == ProfileIndex)
                {
                    ProfileList[i].md5String = md5String;
                }
            }
            this.saveJSONObject();
            ReloadTable?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Rebuilds the whole file from ProfileList on every call and leaves out runtime state such
        /// as status, progress and details.
        /// </summary>
        private void saveJSONObject()
        {
            List<SavedProfile> profileArray = new List<SavedProfile>();


            for (int i =0 ; i < this.ProfileList.Count; i ++)
            {
                SavedProfile info = new SavedProfile();
                info.ProfileIndex = this.ProfileList[i].ProfileIndex;
                info.ProfileName = this.ProfileList[i].ProfileName;
                info.VPNServer = this.ProfileList[i].VPNServer;
                info.ProfilePath = this.ProfileList[i].ProfilePath;
                info.md5String = this.ProfileList[i].md5String;
                info.IsSaved = this.ProfileList[i].IsSaved;
                if (info.IsSaved)
                {
                    info.UserName = this.ProfileList[i].UserName;
                }

                profileArray.Add(info);
            }
            if (!Directory.Exists(utility.appSandboxPath))
            {
                Directory.CreateDirectory(utility.appSandboxPath);
            }
            JsonSerializer serializer = new JsonSerializer();
            serializer.Converters.Add(new Newtonsoft.Json.Converters.JavaScriptDateTimeConverter());
            // Null fields, such as an unsaved user name, are left out of the JSON rather than
            // written as null.
            serializer.NullValueHandling = NullValueHandling.Ignore;
            // StreamWriter truncates any existing file, so the file always holds exactly the
            // current list.
            using (StreamWriter sw = new StreamWriter(profileDataPath))
            using (JsonWriter writer = new JsonTextWriter(sw))
            {
                serializer.Serialize(writer, profileArray);
            }
        }
        /// <summary>
        /// Returns false when any other row is acquiring an IP, connecting or connected. The row
        /// itself being active, or no row being active, allows a connection.
        /// </summary>
        public bool CheckCanConnect(nint row)
        {
            for (int i = 0; i < this.ProfileList.Count; i ++)
            {
                if (this.ProfileList[i].Status == VPNStatus.AquiredIP || this.ProfileList[i].Status == VPNStatus.Connected || this.ProfileList[i].Status == VPNStatus.Connecting)
                {
                    if (i != (int)row)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the name of the first profile with the index, or an empty string when none
        /// matches.
        /// </summary>
        public string getProfileName(string profileIndex)
        {
            string profileName = "";
            for (int i = 0; i < this.ProfileList.Count; i ++)
            {
                if (this.ProfileList[i].ProfileIndex == profileIndex)
                {
                    profileName = this.ProfileList[i].ProfileName;
                    break;
                }
            }
            return profileName;
        }
        /// <summary>
        /// Returns the names in list order, which matches table row order.
        /// </summary>
        public List<String> GetProfileList()
        {
            List<String> profileNameList = new List<string>();
            for (int i = 0; i < this.ProfileList.Count; i ++)
            {
                profileNameList.Add(this.ProfileList[i].ProfileName);
            }
            return profileNameList;
        }
    }
}
