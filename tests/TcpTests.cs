/*
 * Drives the TCP helpers against a local TcpListener and captures what a failed connect writes to
 * standard output. StandardOutput.Of swaps file descriptor 1 for a temporary file around an
 * action. Tcp builds the 20-byte MYTCP by hand with a fresh socket and a loopback address.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

// What the code writes to standard output (the message box stand-in prints there) while it runs.
static class StandardOutput
{
    [DllImport("libc.so.6")] static extern int dup(int fd);
    [DllImport("libc.so.6")] static extern int dup2(int fd, int to);
    [DllImport("libc.so.6")] static extern int close(int fd);
    [DllImport("libc.so.6")] static extern int open(string path, int flags, int mode);

    /// <summary>
    /// Descriptor 1 is restored from its saved copy in finally, so even a throwing action gives
    /// standard output back before the file is read.
    /// </summary>
    public static string Of(Action action)
    {
        string path = Path.GetTempFileName();
        int saved = dup(1), file = open(path, 0x241, 420);   // O_WRONLY | O_CREAT | O_TRUNC
        dup2(file, 1);
        try { action(); }
        finally { dup2(saved, 1); close(saved); close(file); }
        string text = File.ReadAllText(path);
        File.Delete(path);
        return text;
    }
}

// A TCP connection to 127.0.0.1. MYTCP: socket at 0, sockaddr_in at 4.
public unsafe class TcpTests
{
    static byte* Tcp(int port)
    {
        byte* tcp = (byte*)Marshal.AllocHGlobal(20);
        *(uint*)tcp = Module1.socket(2, 1, 0);   // AF_INET, SOCK_STREAM
        *(short*)(tcp + 4) = 2;
        // The port is stored big-endian: port 5000 (0x1388) becomes byte 0x13, then 0x88.
        tcp[6] = (byte)(port >> 8);
        tcp[7] = (byte)port;
        tcp[8] = 127; tcp[9] = 0; tcp[10] = 0; tcp[11] = 1;
        return tcp;
    }

    [Fact]
    public void ConnectsSendsAndCloses()
    {
        // Port 0 lets the system pick a free port, read back from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        byte* tcp = Tcp(((IPEndPoint)listener.LocalEndpoint).Port);
        try
        {
            Assert.True(Module1.ConnectTcp((MYTCP*)tcp));
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                byte* text = stackalloc byte[] { 104, 105, 33 };
                Assert.True(Module1.SendTcp((MYTCP*)tcp, 3, text));
                Module1.CloseTcp((MYTCP*)tcp);
                var received = new byte[8];
                NetworkStream stream = peer.GetStream();
                int n = 0, got;
                // Read returns 0 only once CloseTcp has shut the connection, so the loop collects
                // every byte sent.
                while ((got = stream.Read(received, n, received.Length - n)) > 0)
                    n += got;   // ends when the connection is shut down
                Assert.Equal("hi!", Encoding.ASCII.GetString(received, 0, n));
            }
            Assert.False(Module1.SendTcp((MYTCP*)tcp, 3, tcp));   // the socket is closed
        }
        finally { listener.Stop(); }
    }

    [Fact]
    public void RefusedConnectionIsReportedAndFails()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        // Stopping the listener frees the port, so a connect to it is refused.
        listener.Stop();   // nothing listens there now
        byte* tcp = Tcp(port);
        bool connected = true;
        string shown = StandardOutput.Of(() => connected = Module1.ConnectTcp((MYTCP*)tcp));
        // The socket is closed by its handle, since CloseTcp is not called in this test.
        Module1.closesocket(*(uint*)tcp);
        Assert.False(connected);
        Assert.Contains("Connection refused", shown);   // ECONNREFUSED
        Assert.Contains("(48)", shown);   // MB_ICONEXCLAMATION
    }
}
