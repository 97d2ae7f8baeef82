/*
 * Tests three Globals helpers. They cover enum descriptions and their fallbacks, an HTTP GET
 * answered by a one-request local server, and turning an image into bytes and back. The web test
 * finds a free loopback port and serves a single request on a background task. It awaits that task
 * after the assertion, so a failure on the server side still fails the test.
 */
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Common.Tests
{
    public class GlobalsTests
    {
        private enum OrderType
        {
            [Description("Dine in")]
            DineIn = 1,
            TakeAway = 2
        }

        [Fact]
        public void GetDescription_GivesTheDescription_ElseTheName()
        {
            Assert.Equal("Dine in", Globals.GetDescription(OrderType.DineIn));
            Assert.Equal("TakeAway", Globals.GetDescription(OrderType.TakeAway));
            // 3 has no named member, so the fallback is its number as text.
            Assert.Equal("3", Globals.GetDescription((OrderType)3));
        }

        [Fact]
        public async Task WebRequest_ReturnsTheBodyTheServerAnswers()
        {
            // Port 0 lets the system choose a free port, which is read and then released so
            // HttpListener can bind it.
            TcpListener probe = new(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using HttpListener listener = new();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task serve = Task.Run(() =>
            {
                // GetContext blocks until the one request arrives, and the reply echoes the path
                // so the test can confirm the URL reached the server unchanged.
                HttpListenerContext context = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes("hello " + context.Request.Url.AbsolutePath);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            Assert.Equal("hello /menu", await Globals.WebRequest("http://127.0.0.1:" + port + "/menu"));
            // Awaiting the server task rethrows any exception it hit while answering.
            await serve;
        }

        [Fact]
        public void ImageAndBytes_RoundTrip_AndNullOrEmptyGiveNull()
        {
            using Bitmap bitmap = new(3, 2);
            // Colouring one corner pixel lets the round trip show that pixel data survives, not
            // just the size.
            bitmap.SetPixel(2, 1, Color.FromArgb(255, 10, 20, 30));
            using Bitmap copy = (Bitmap)Globals.ByteArrayToImage(Globals.ImageToByteArray(bitmap));
            Assert.Equal(new Size(3, 2), copy.Size);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), copy.GetPixel(2, 1).ToArgb());
            // Null input and empty input both give null instead of throwing.
            Assert.Null(Globals.ByteArrayToImage(null));
            Assert.Null(Globals.ByteArrayToImage(new byte[0]));
            Assert.Null(Globals.ImageToByteArray(null));
        }
    }
}
