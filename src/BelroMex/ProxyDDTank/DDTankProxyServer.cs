using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace BelroMex.BelroMex.ProxyDDTank
{
    /// <summary>
    /// Listens on a free port of the local address and relays each connection to the game server, both ways.
    /// </summary>
    public class DDTankProxyServer : TcpListener
    {
        private readonly string _serverIp;
        private readonly int _serverPort;

        public DDTankProxyServer(IPAddress localAddress, string serverIp, int serverPort) : base(localAddress, 0)
        {
            _serverIp = serverIp;
            _serverPort = serverPort;
        }

        public void StartListeningClients()
        {
            Start();
            Task.Run(async () =>
            {
                try
                {
                    while (true)
                    {
                        _ = Relay(await AcceptTcpClientAsync());
                    }
                }
                catch (Exception)
                {
                    // Stopped: no more connections are taken.
                }
            });
        }

        public void StopListeningClients()
        {
            Stop();
        }

        private async Task Relay(TcpClient client)
        {
            using (client)
            using (TcpClient server = new TcpClient())
            {
                try
                {
                    await server.ConnectAsync(_serverIp, _serverPort);
                    NetworkStream clientStream = client.GetStream();
                    NetworkStream serverStream = server.GetStream();
                    await Task.WhenAny(clientStream.CopyToAsync(serverStream), serverStream.CopyToAsync(clientStream));
                }
                catch (Exception e)
                {
                    Console.WriteLine($"Proxy {_serverIp}:{_serverPort}: {e.Message}");
                }
            }
        }
    }
}
