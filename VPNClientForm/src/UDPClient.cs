using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CommonData;
using CoreFoundation;
using Newtonsoft.Json;

namespace VPNClientForm
{
    /// <summary>
    /// The UDP link to the privileged background helper: each UICommand goes to it as JSON in one
    /// datagram, and the HelperCommands it answers come back to this socket.
    /// </summary>
    public class UDPClient
    {
        public const int HelperPort = 50505;

        private static UDPClient udpClient;
        private readonly UdpClient socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        private readonly IPEndPoint helperEndPoint = new IPEndPoint(IPAddress.Loopback, HelperPort);

        public event EventHandler<HelperCommand> HelperCommandReceived;

        public static UDPClient Instance()
        {
            if (udpClient == null)
            {
                udpClient = new UDPClient();
            }
            return udpClient;
        }

        public void SendMessage(UICommand command)
        {
            byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(command));
            socket.Send(data, data.Length, helperEndPoint);
        }

        /// <summary>
        /// Starts the background loop that raises HelperCommandReceived on the main thread, where
        /// the profile list is also changed and shown, for each HelperCommand that comes back; a
        /// datagram that is not one is skipped.
        /// </summary>
        public void StartRun()
        {
            Thread receiveThread = new Thread(() =>
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    HelperCommand command;
                    try
                    {
                        command = JsonConvert.DeserializeObject<HelperCommand>(Encoding.UTF8.GetString(socket.Receive(ref from)));
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                        continue;
                    }
                    if (command != null)
                    {
                        DispatchQueue.MainQueue.DispatchAsync(() => HelperCommandReceived?.Invoke(this, command));
                    }
                }
            });
            receiveThread.IsBackground = true;
            receiveThread.Start();
        }
    }
}
