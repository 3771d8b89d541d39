// Stand-in for the app's privileged background helper, the process that downloads a profile and
// runs the VPN engine and its tunnel; neither can run here. It listens on 127.0.0.1 at UDPClient's
// port and answers each UICommand to the socket that sent it, with the HelperCommands and engine log
// lines the app reads: it "downloads" <folder>/<VPNServer>.ovpn, checks the one password it is
// given, and reports the profile's remote, routes, addresses and DNS servers as the engine would.
// No tunnel is made.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CommonData;
using Newtonsoft.Json;

static class Program
{
    const int HelperPort = 50505;

    static UdpClient socket;
    static string profileFolder;
    static string password;
    static readonly ConcurrentDictionary<string, bool> active = new ConcurrentDictionary<string, bool>();
    static readonly ConcurrentDictionary<string, long[]> traffic = new ConcurrentDictionary<string, long[]>();

    static void Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: VpnHelper <profile folder> <password>");
            Environment.Exit(2);
        }
        profileFolder = args[0];
        password = args[1];
        socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, HelperPort));
        Console.WriteLine($"VPN helper stand-in listening on 127.0.0.1:{HelperPort}, profiles in {Path.GetFullPath(profileFolder)}");
        while (true)
        {
            var app = new IPEndPoint(IPAddress.Any, 0);
            byte[] data;
            try
            {
                data = socket.Receive(ref app);
            }
            catch (SocketException)
            {
                continue;
            }
            var command = JsonConvert.DeserializeObject<UICommand>(Encoding.UTF8.GetString(data));
            Console.WriteLine($"{command.Command} {command.ProfileIndex}");
            Count(command.ProfileIndex, data.Length, 1);
            switch (command.Command)
            {
                case "Connect":
                    active[command.ProfileIndex] = true;
                    Task.Run(() => Connect(command, app));
                    break;
                case "GetStatus":
                    Task.Run(() => ReportStatus(command.ProfileIndex, app));
                    break;
                case "DisConnect":
                    active[command.ProfileIndex] = false;
                    Send(app, command.ProfileIndex, "ConnectionClosed", null);
                    break;
                case "Stop":
                    return;
            }
        }
    }

    /// <summary>Datagrams with the app for a profile: bytes and packets out of the app (1), into it (0).</summary>
    static void Count(string profileIndex, int bytes, int direction)
    {
        if (profileIndex == null)
            return;
        var counts = traffic.GetOrAdd(profileIndex, _ => new long[4]);
        Interlocked.Add(ref counts[direction * 2], bytes);
        Interlocked.Increment(ref counts[direction * 2 + 1]);
    }

    static void Send(IPEndPoint app, string profileIndex, string command, string message)
    {
        var data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new HelperCommand { Command = command, ProfileIndex = profileIndex, Message = message }));
        Count(profileIndex, data.Length, 0);
        socket.Send(data, data.Length, app);
    }

    static void Log(IPEndPoint app, string profileIndex, string line)
    {
        Thread.Sleep(100);
        Send(app, profileIndex, "LogReceived", "LOG: " + line);
    }

    static void Connect(UICommand command, IPEndPoint app)
    {
        string index = command.ProfileIndex;
        string path = Path.Combine(profileFolder, command.VPNServer + ".ovpn");
        if (!File.Exists(path))
        {
            Send(app, index, "DownloadFailed", $"Could not download the profile from {command.VPNServer}.");
            return;
        }
        string md5 = Convert.ToHexString(MD5.HashData(File.ReadAllBytes(path))).ToLowerInvariant();
        if (md5 != command.md5String)
            Send(app, index, "MD5Changed", md5);
        Send(app, index, "ProcessValue", "20");

        var lines = File.ReadAllLines(path).Select(l => l.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(l => l.Length > 0).ToList();
        string[] Option(string name) => lines.FirstOrDefault(l => l[0] == name);
        var remote = Option("remote") ?? new[] { "remote", command.VPNServer };
        string host = remote[1];
        string port = remote.Length > 2 ? remote[2] : "1194";
        string proto = (remote.Length > 3 ? remote[3] : Option("proto")?[1] ?? "udp").ToUpperInvariant();
        var routes = lines.Where(l => l[0] == "route" && l.Length > 2).ToList();
        var dns = lines.Where(l => l[0] == "dhcp-option" && l.Length > 2 && l[1] == "DNS").Select(l => l[2]).ToList();
        var ifconfig = Option("ifconfig") ?? new[] { "ifconfig", "10.8.0.2", "10.8.0.1" };

        Log(app, index, $"Contacting {host}:{port} via {proto}");
        Log(app, index, "Creds: " + (string.IsNullOrEmpty(command.UserName) ? "UsernameEmpty" : "Username") + "/" + (string.IsNullOrEmpty(command.UserPass) ? "PasswordEmpty" : "Password"));
        if (string.IsNullOrEmpty(command.UserName) || string.IsNullOrEmpty(command.UserPass))
            return;

        bool resolves;
        try
        {
            resolves = Dns.GetHostAddresses(host).Length > 0;
        }
        catch (SocketException)
        {
            resolves = false;
        }
        if (!resolves)
        {
            for (int i = 0; i < 3 && active[index]; i++)
            {
                Thread.Sleep(command.ConnectionTimeout * 1000 / 3);
                Log(app, index, "Server poll timeout, trying next remote entry...");
            }
            if (active[index])
                Send(app, index, "ConnectionTimedOut", null);
            return;
        }
        Send(app, index, "ProcessValue", "30");
        if (command.UserPass != password)
        {
            Log(app, index, "AUTH: Received control message: AUTH_FAILED");
            return;
        }

        Log(app, index, "OPTIONS:\n" + string.Join("\n", routes.Select((r, i) => $"{i} [route] [{r[1]}] [{r[2]}]")));
        Log(app, index, "Session is ACTIVE");
        int PrefixLength(string mask) => IPAddress.Parse(mask).GetAddressBytes().Sum(b => Convert.ToString(b, 2).Count(c => c == '1'));
        var captured = new List<string> { "CAPTURED OPTIONS:", "Session Name: " + host, "Tunnel Addresses:", $"  {ifconfig[1]}/32 -> {ifconfig[2]}" };
        captured.Add(lines.Any(l => l[0] == "redirect-gateway") ? "Reroute Gateway: IPv4=1 flags=[ ENABLE REROUTE_GW IPv4 ]" : "Reroute Gateway: IPv4=0 flags=[ IPv4 ]");
        if (routes.Count > 0)
        {
            captured.Add("Add Routes:");
            captured.AddRange(routes.Select(r => $"  {r[1]}/{PrefixLength(r[2])} IPv4"));
        }
        captured.Add("Exclude Routes:");
        captured.Add("DNS Servers:");
        captured.AddRange(dns.Select(d => "  " + d));
        captured.Add("Search Domains:");
        captured.Add("Adapter Domain Suffix:");
        captured.Add("WINS Servers:");
        Log(app, index, string.Join("\n", captured));
        if (active[index])
            Send(app, index, "ConnectionEstablished", null);
    }

    /// <summary>Every second until DisConnect, the traffic counted with the app for the profile.</summary>
    static void ReportStatus(string index, IPEndPoint app)
    {
        while (active.GetValueOrDefault(index))
        {
            var counts = traffic.GetOrAdd(index, _ => new long[4]);
            Send(app, index, "LogReceived", "STAT: BYTES_IN=" + Interlocked.Read(ref counts[0]));
            Send(app, index, "LogReceived", "STAT: BYTES_OUT=" + Interlocked.Read(ref counts[2]));
            Send(app, index, "LogReceived", "STAT: PACKETS_IN=" + Interlocked.Read(ref counts[1]));
            Send(app, index, "LogReceived", "STAT: PACKETS_OUT=" + Interlocked.Read(ref counts[3]));
            Thread.Sleep(1000);
        }
    }
}
