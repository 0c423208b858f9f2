// Stand-in for ValteTro's update server: answers the add-in's update check (NewVersion.txt,
// NewVersionDesc.txt) from a folder, on 127.0.0.1. It is reached as an HTTP proxy, so that the
// add-in's fixed links come here: run the add-in with http_proxy=http://127.0.0.1:PORT.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public class Server
    {
        private readonly TcpListener listener;
        private readonly string folder;

        public Server(string folder, int port)
        {
            this.folder = folder;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public void Stop() => listener.Stop();

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                using (client)
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    // "GET http://host/path/NewVersion.txt HTTP/1.1": the file is the last part of the path.
                    string name = request.Length > 1 ? Path.GetFileName(request[1].Split('?')[0]) : "";
                    string file = Path.Combine(folder, name);
                    bool found = name.Length > 0 && File.Exists(file);
                    byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
                    string head = (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
                        + body.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }

        // UpdateServer.exe FOLDER [PORT]
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: UpdateServer.exe FOLDER [PORT]");
                return;
            }
            var server = new Server(args[0], args.Length > 1 ? int.Parse(args[1]) : 8080);
            Console.WriteLine("serving " + Path.GetFullPath(args[0]) + " on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
