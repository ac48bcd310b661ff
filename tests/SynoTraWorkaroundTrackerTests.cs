/*
 * Tests drive SynoTraWorkaroundTracker.Start through a loopback listener set as
 * HttpClient.DefaultProxy, so the install report reaches the test as a proxy request instead of
 * leaving the machine. Each case starts with no saved prefs and checks the SynoTraInstalled flag:
 * it is set after a 200 reply and stays 0 when the proxy is down. Once the flag is set, no request
 * is sent.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The cases share PlayerPrefs and HttpClient.DefaultProxy; as one class they run one at a time.
public class SynoTraWorkaroundTrackerTests : IDisposable
{
    /// <summary>
    /// Port 0 lets the system choose a free port, which the constructor reads back for the proxy
    /// address.
    /// </summary>
    private readonly TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);

    public SynoTraWorkaroundTrackerTests()
    {
        File.Delete("PlayerPrefs.txt");
        proxy.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
    }

    public void Dispose()
    {
        proxy.Stop();
    }

    [Fact]
    public async Task StartReportsTheInstallAndSetsTheFlag()
    {
        // Accepting on another task lets Start block on its request while the proxy answers; a
        // proxied request line carries the absolute URL.
        Task<string> requestLine = Task.Run(() =>
        {
            using (TcpClient client = proxy.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                string line = new StreamReader(stream).ReadLine();
                byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n");
                stream.Write(answer, 0, answer.Length);
                return line;
            }
        });
        new SynoTraWorkaroundTracker().Start();
        Assert.Equal("GET http://t.installs.example/p.ashx?o=1&f=pb HTTP/1.1", await requestLine);
        Assert.Equal(1, PlayerPrefs.GetInt("SynoTraInstalled"));
    }

    [Fact]
    public void StartLeavesTheFlagUnsetWhenTheReportFails()
    {
        // With the listener stopped the connection is refused, so the report fails.
        proxy.Stop();
        new SynoTraWorkaroundTracker().Start();
        Assert.Equal(0, PlayerPrefs.GetInt("SynoTraInstalled"));
    }

    [Fact]
    public void StartSendsNothingOnceTheFlagIsSet()
    {
        PlayerPrefs.SetInt("SynoTraInstalled", 1);
        new SynoTraWorkaroundTracker().Start();
        // No pending connection shows that Start never contacted the proxy.
        Assert.False(proxy.Pending());
    }
}
