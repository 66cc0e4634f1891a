using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using BelroMex;
using Xunit;
using static Tests.Client;

namespace Tests
{
    [Collection("client")]
    public class ProxyTests
    {
        [Fact]
        public void FlashProxyRelaysBothWaysUntilTheServerClosesAndHomeStopsTakingConnections()
        {
            TcpListener gameServer = new TcpListener(IPAddress.Loopback, 0);
            gameServer.Start();
            Task.Run(() =>
            {
                using (TcpClient connection = gameServer.AcceptTcpClient())
                {
                    byte[] buffer = new byte[64];
                    int read = connection.GetStream().Read(buffer, 0, buffer.Length);
                    connection.GetStream().Write(buffer, 0, read);
                }
            });
            Software software = Start();

            int port = software.FlashProxy("127.0.0.1", ((IPEndPoint)gameServer.LocalEndpoint).Port);

            using (TcpClient client = new TcpClient("127.0.0.1", port))
            {
                NetworkStream stream = client.GetStream();
                stream.ReadTimeout = 5000;
                stream.Write(Encoding.ASCII.GetBytes("ola"), 0, 3);
                byte[] buffer = new byte[64];
                Assert.Equal("ola", Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
                Assert.Equal(0, stream.Read(buffer, 0, buffer.Length));
            }

            Field<Button>(software, "ZHOME").PerformClick();
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
            gameServer.Stop();
        }
    }
}
