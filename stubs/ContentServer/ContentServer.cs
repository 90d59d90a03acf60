// Stand-in for the game's content server, which can't be had here. It serves the files of a folder
// over HTTP on 127.0.0.1. The game keeps its own addresses: the standard HTTP proxy setting
// (http_proxy=http://127.0.0.1:18080) sends their requests here, and a file is found by the last
// part of the requested path.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class ContentServer
{
    public const int Port = 18080;

    public static void Main()
    {
        Start(Port, Path.Combine(AppContext.BaseDirectory, "files"));
        Console.WriteLine("Serving on 127.0.0.1:" + Port + "; stop with Ctrl+C.");
        Thread.Sleep(Timeout.Infinite);
    }

    public static TcpListener Start(int port, string folder)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                using (client)
                    try { Serve(client.GetStream(), folder); }
                    catch (IOException) { }
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    // Answers one request, "GET http://host/name HTTP/1.1" through a proxy or "GET /name HTTP/1.1".
    static void Serve(NetworkStream stream, string folder)
    {
        var reader = new StreamReader(stream, Encoding.ASCII);
        string[] request = (reader.ReadLine() ?? "").Split(' ');
        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
        string target = request.Length > 1 ? request[1] : "";
        string file = Path.Combine(folder, Path.GetFileName(new Uri(new Uri("http://localhost/"), target).AbsolutePath));
        bool found = request[0] == "GET" && File.Exists(file);
        byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
        byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
            "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
        stream.Write(body, 0, body.Length);
    }
}
