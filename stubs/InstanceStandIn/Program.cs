// Stand-in for the instance program (GoPxLService.exe) that the Manager starts in process mode
// and that cannot be had here. It takes the arguments InstanceControl.GetCodedInstanceAppArguments
// produces (--appid, --root, --ip, --webport, --controlport, --debug), plus --version=<version>
// for the version it reports (default 0.0.0). It serves the pipe protocol of
// GoPxLNETCommon.Model.InstanceCommunication for its instance (requests GetStatus and GetVersion
// on "GoPxLServicePipe_<appid>", replies on "GoPxLClientPipe_<appid>") and a plain page on its
// web port, at the address it is given (127.0.0.1 without --ip). It runs until it is ended.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace InstanceStandIn
{
    public static class Program
    {
        private const int ReplyWait = 5000; // (ms) for the Manager to fetch a reply

        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            foreach (var arg in args)
            {
                if (!arg.StartsWith("--")) continue;
                int separator = arg.IndexOf('=');
                options[separator < 0 ? arg.Substring(2) : arg.Substring(2, separator - 2)] = separator < 0 ? "" : arg.Substring(separator + 1);
            }
            if (!options.TryGetValue("appid", out var appId) || appId.Length == 0)
            {
                Console.Error.WriteLine("Usage: GoPxLService --appid=<id> [--root=<folder>] [--ip=<address>] [--webport=<port>] [--controlport=<port>] [--debug] [--version=<version>]");
                return 1;
            }
            string version = options.TryGetValue("version", out var v) ? v : "0.0.0";
            string address = options.TryGetValue("ip", out var ip) && ip.Length > 0 ? ip : "127.0.0.1";
            int webPort = options.TryGetValue("webport", out var port) && int.TryParse(port, out int p) ? p : 0;

            var web = new TcpListener(IPAddress.Parse(address), webPort);
            web.Start();
            Console.WriteLine($"Instance {appId} version {version}: web page on http://{address}:{((IPEndPoint)web.LocalEndpoint).Port}/," +
                              $" pipes GoPxLServicePipe_{appId} and GoPxLClientPipe_{appId}.");
            new Thread(() => ServePage(web, appId, version, options)) { IsBackground = true }.Start();
            ServePipes(appId, version);
            return 0;
        }

        /// <summary>
        /// One exchange after the other: read a request line, then write the reply on the client pipe.
        /// </summary>
        private static void ServePipes(string appId, string version)
        {
            while (true)
            {
                string request;
                using (var server = new NamedPipeServerStream("GoPxLServicePipe_" + appId, PipeDirection.In, 1))
                {
                    server.WaitForConnection();
                    using var reader = new StreamReader(server);
                    request = reader.ReadLine()?.Trim();
                }
                var reply = new StringBuilder();
                reply.Append("Status=Running\n").Append($"ProcessId={Environment.ProcessId}\n");
                if (request == "GetVersion") reply.Append($"Version={version}\n");
                else if (request != "GetStatus") Console.Error.WriteLine($"Unknown request \"{request}\".");

                using (var client = new NamedPipeServerStream("GoPxLClientPipe_" + appId, PipeDirection.Out, 1,
                           PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                {
                    using var wait = new CancellationTokenSource(ReplyWait);
                    try
                    {
                        client.WaitForConnectionAsync(wait.Token).GetAwaiter().GetResult();
                    }
                    catch (OperationCanceledException)
                    {
                        continue;
                    }
                    using var writer = new StreamWriter(client);
                    writer.Write(reply.ToString());
                }
            }
        }

        private static void ServePage(TcpListener web, string appId, string version, Dictionary<string, string> options)
        {
            while (true)
            {
                using var client = web.AcceptTcpClient();
                try
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                        // The request line and headers; the page is the same for every path.
                    }
                    string body = $"<html><head><title>Instance {WebUtility.HtmlEncode(appId)}</title></head><body>" +
                                  $"<h1>Instance {WebUtility.HtmlEncode(appId)}</h1><p>Version {WebUtility.HtmlEncode(version)}</p>" +
                                  $"<p>Folder {WebUtility.HtmlEncode(options.GetValueOrDefault("root", ""))}, control port " +
                                  $"{WebUtility.HtmlEncode(options.GetValueOrDefault("controlport", ""))}</p></body></html>";
                    byte[] content = Encoding.UTF8.GetBytes(body);
                    byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=utf-8\r\n" +
                                                            $"Content-Length: {content.Length}\r\nConnection: close\r\n\r\n");
                    stream.Write(header);
                    stream.Write(content);
                }
                catch (IOException)
                {
                    // The browser went away.
                }
            }
        }
    }
}
