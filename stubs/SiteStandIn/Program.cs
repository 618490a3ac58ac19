// Stand-in for the add-on web sites (www/wow.curseforge.com, media.forgecdn.net): a local HTTP proxy on
// 127.0.0.1 that serves the program's requests from the local data folder (see Site.cs for the pages).
// Usage: dotnet run --project stubs/SiteStandIn -- [--port N] [--log FILE] [--data DIR] [--stdin-exit]
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

int port = 0;
string logPath = Path.Combine(Path.GetTempPath(), "site-standin.log");
string dataDir = Path.Combine(SourceDir(), "data");
bool stdinExit = false;
for (int i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--port" when i + 1 < args.Length: port = int.Parse(args[++i]); break;
        case "--log" when i + 1 < args.Length: logPath = args[++i]; break;
        case "--data" when i + 1 < args.Length: dataDir = args[++i]; break;
        case "--stdin-exit": stdinExit = true; break;
        default: Console.Error.WriteLine($"unknown argument: {args[i]}"); return 2;
    }
}

var site = new Site(dataDir);
var cert = MakeCertificate(Site.Hosts);
var log = new StreamWriter(logPath, append: true) { AutoFlush = true };
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"listening 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
Console.Out.Flush();
if (stdinExit)
    new Thread(() => { while (Console.In.ReadLine() != null) { } Environment.Exit(0); }) { IsBackground = true }.Start();
while (true)
{
    var client = listener.AcceptTcpClient();
    _ = Task.Factory.StartNew(() => Handle(client), TaskCreationOptions.LongRunning);
}

// One connection: a proxied "GET http://host/path", or "CONNECT host:443" followed by TLS and a request inside.
void Handle(TcpClient client)
{
    using var _ = client;
    try
    {
        client.ReceiveTimeout = client.SendTimeout = 30000;
        Stream stream = client.GetStream();
        var req = ReadRequest(stream);
        if (req == null) return;
        string? host = null;
        if (req.Method == "CONNECT")
        {
            Log($"CONNECT {req.Target}");
            host = req.Target.Split(':')[0];
            Send(stream, Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
            var ssl = new SslStream(stream);
            ssl.AuthenticateAsServer(cert);
            stream = ssl;
            req = ReadRequest(stream);
            if (req == null) return;
        }
        string target = req.Target;
        int scheme = target.IndexOf("://", StringComparison.Ordinal);
        if (scheme >= 0)
        {
            string rest = target[(scheme + 3)..];
            int slash = rest.IndexOf('/');
            host = slash < 0 ? rest : rest[..slash];
            target = slash < 0 ? "/" : rest[slash..];
        }
        host = (host ?? req.Headers.GetValueOrDefault("Host") ?? "").Split(':')[0].ToLowerInvariant();
        if (target.IndexOf('#') is var hash and >= 0) target = target[..hash];
        Log($"{req.Method} {host} {target}");

        var (status, type, body) = site.Get(host, target);
        // Any status other than 200 is sent with the reason phrase Not Found, whatever its code,
        // unlike a real server.
        var head = $"HTTP/1.1 {status} {(status == 200 ? "OK" : "Not Found")}\r\nContent-Type: {type}\r\n" +
                   $"Content-Length: {body.Length}\r\nConnection: close\r\nProxy-Connection: close\r\n\r\n";
        Send(stream, Encoding.ASCII.GetBytes(head));
        if (req.Method != "HEAD") Send(stream, body);
        if (stream is SslStream tls) tls.ShutdownAsync().GetAwaiter().GetResult();
        client.Client.Shutdown(SocketShutdown.Send);
    }
    catch (Exception e)
    {
        Console.Error.WriteLine($"connection error: {e.Message}");
    }
}

// Reads the request line and headers up to the blank line, then any body (answering Expect: 100-continue).
static Request? ReadRequest(Stream s)
{
    var head = new List<byte>();
    while (head.Count < 65536)
    {
        int b = s.ReadByte();
        if (b < 0) return null;
        head.Add((byte)b);
        int n = head.Count;
        if (b == '\n' && (n >= 2 && head[n - 2] == '\n' || n >= 4 && head[n - 2] == '\r' && head[n - 3] == '\n')) break;
    }
    var lines = Encoding.Latin1.GetString(head.ToArray()).Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
    var first = lines[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (first.Length < 2) return null;
    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    foreach (var line in lines.Skip(1))
        if (line.IndexOf(':') is var colon and > 0) headers[line[..colon].Trim()] = line[(colon + 1)..].Trim();
    if (long.TryParse(headers.GetValueOrDefault("Content-Length"), out long length) && length > 0)
    {
        if (string.Equals(headers.GetValueOrDefault("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            Send(s, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
        var skip = new byte[8192];
        // A request body is read only to be dropped, so posted data never changes the answer.
        for (int r; length > 0 && (r = s.Read(skip, 0, (int)Math.Min(length, skip.Length))) > 0;) length -= r;
    }
    return new Request(first[0].ToUpperInvariant(), first[1], headers);
}

static void Send(Stream s, byte[] bytes) { s.Write(bytes); s.Flush(); }

void Log(string line) { lock (log) log.WriteLine(line); }

// Self-signed server certificate made at start; re-imported from PFX so SslStream has the private key on Linux.
static X509Certificate2 MakeCertificate(IEnumerable<string> hosts)
{
    using var rsa = RSA.Create(2048);
    var req = new CertificateRequest("CN=site-standin", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    var san = new SubjectAlternativeNameBuilder();
    foreach (var h in hosts) san.AddDnsName(h);
    san.AddDnsName("localhost");
    san.AddIpAddress(IPAddress.Loopback);
    req.CertificateExtensions.Add(san.Build());
    req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, false));
    req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
    using var cert = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
    return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
}

static string SourceDir([CallerFilePath] string path = "") => Path.GetDirectoryName(path)!;

record Request(string Method, string Target, Dictionary<string, string> Headers);
