using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace VPNClientForm
{
    /// <summary>
    /// The files of the app's data folder (the settings INI and the connection log) and the checks
    /// of typed names and server addresses.
    /// </summary>
    public static class utility
    {
        public static readonly string appSandboxPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library", "Application Support", "VPNClientForm");

        private static readonly string iniPath = Path.Combine(appSandboxPath, "Settings.ini");

        /// <summary>
        /// The file that LogsTableDataSource.loadLogs reads back: two lines an entry, the head and
        /// the message.
        /// </summary>
        private static readonly string sysLogPath = Path.Combine(appSandboxPath, "Logs", "DalvoRaVPN.log");

        private static readonly object sysLogLock = new object();

        /// <summary>
        /// Returns "" when the file, the section or the key is absent.
        /// </summary>
        public static string ReadIniValue(string section, string key)
        {
            if (!File.Exists(iniPath))
            {
                return "";
            }
            string curSection = null;
            foreach (string rawLine in File.ReadAllLines(iniPath))
            {
                string line = rawLine.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    curSection = line.Substring(1, line.Length - 2);
                }
                else if (curSection == section && eq > 0 && line.Substring(0, eq).Trim() == key)
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return "";
        }

        /// <summary>
        /// Replaces the key's value in its section, or adds the key (and the section) when absent.
        /// </summary>
        public static void WriteIniValue(string section, string key, string value)
        {
            List<string> lines = File.Exists(iniPath) ? new List<string>(File.ReadAllLines(iniPath)) : new List<string>();
            int i = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            if (i < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                for (i++; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
                {
                    int eq = lines[i].IndexOf('=');
                    if (eq > 0 && lines[i].Substring(0, eq).Trim() == key)
                    {
                        break;
                    }
                }
                if (i < lines.Count && !lines[i].Trim().StartsWith("["))
                {
                    lines[i] = key + "=" + value;
                }
                else
                {
                    lines.Insert(i, key + "=" + value);
                }
            }
            Directory.CreateDirectory(appSandboxPath);
            File.WriteAllLines(iniPath, lines);
        }

        /// <summary>
        /// Appends the head line and the message line; the message's newlines are written as tabs.
        /// </summary>
        public static void writeSysLog(string logHead, string message)
        {
            lock (sysLogLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(sysLogPath));
                File.AppendAllText(sysLogPath, logHead + "\n" + message.Replace("\r\n", "\t").Replace("\n", "\t") + "\n");
            }
        }

        public static void clearCurrentSysLog()
        {
            lock (sysLogLock)
            {
                if (File.Exists(sysLogPath))
                {
                    File.WriteAllText(sysLogPath, "");
                }
            }
        }

        /// <summary>
        /// False when the name holds a character that a file name can't.
        /// </summary>
        public static bool IsValidFilePath(string name)
        {
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        public static bool IsDomain(string value)
        {
            return Regex.IsMatch(value, @"^(?=.{1,253}$)([a-zA-Z0-9]([a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?\.)+[a-zA-Z]{2,63}$");
        }

        public static bool IsIPAddress(string value)
        {
            return Regex.IsMatch(value, @"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)$");
        }

        public static bool IsIPAddressV6(string value)
        {
            IPAddress address;
            return value.Contains(":") && IPAddress.TryParse(value, out address) && address.AddressFamily == AddressFamily.InterNetworkV6;
        }
    }
}
