// Stand-in for the app's update server: an HTTP server on 127.0.0.1 that serves a folder's files by
// path, to plain and to proxy-form requests (the app keeps its addresses; http_proxy points it
// here). The channel lists and .xml playlists lie in the folder as plain XML and go out encrypted
// as MainActivity.DecryptData reads them.
// Usage: UpdateServer PORT [FOLDER]; the folder is www beside the program unless given.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

public class UpdateServer
{
    readonly string root;
    readonly TcpListener listener;

    public static void Main(string[] args)
    {
        var server = new UpdateServer(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "www"), int.Parse(args[0]));
        Console.WriteLine($"update server on 127.0.0.1:{server.Port}, serving {server.root}");
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Serves the folder on the port; 0 takes a free one.</summary>
    public UpdateServer(string root, int port)
    {
        this.root = root;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                var client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Answer(client));
            }
        });
    }

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    void Answer(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var target = reader.ReadLine().Split(' ')[1];
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            var path = new Uri(new Uri("http://localhost"), target).AbsolutePath;
            var file = Path.Combine(root, Uri.UnescapeDataString(path).TrimStart('/'));
            var found = File.Exists(file);
            var status = found ? "200 OK" : "404 Not Found";
            var body = !found ? [] : Keyword(path) is string keyword ? Encoding.ASCII.GetBytes(Encrypt(File.ReadAllText(file), keyword)) : File.ReadAllBytes(file);
            stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n"));
            stream.Write(body);
        }
    }

    /// <summary>The key word that the app decrypts the file with, or null for a file that goes out as it is.</summary>
    static string Keyword(string path)
    {
        if (path == "/phone/channels.xml" || path == "/phone/live_channels.xml")
            return "CHANNEL_LIST_KEY_PLACEHOLDER";
        if (path.StartsWith("/playlists/") && path.EndsWith(".xml"))
            return "PLAYLIST_FILE_KEY_PLACEHOLDER";
        return null;
    }

    /// <summary>AES in ECB mode, Base64: the key is the MD5 of the key word, at bytes 0 and 15 of 32.</summary>
    public static string Encrypt(string text, string keyword)
    {
        var key = new byte[32];
        var md5 = MD5.HashData(Encoding.UTF8.GetBytes(keyword));
        Array.Copy(md5, 0, key, 0, 16);
        Array.Copy(md5, 0, key, 15, 16);
        using var aes = Aes.Create();
        aes.Key = key;
        return Convert.ToBase64String(aes.EncryptEcb(Encoding.UTF8.GetBytes(text), PaddingMode.PKCS7));
    }
}
