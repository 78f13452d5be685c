// Stand-in for the emulation program (GoPxLEmulation.exe) that the emulator window starts for a
// .gpsup package and that cannot be had here. It takes the arguments
// EmulatorViewModel.GetAppArguments gives (--appid=<package name> --root=<emulation folder>
// --webport=<port> --baseport=<port>) and serves on 127.0.0.1:<webport> a plain page of what it
// finds in the package's folder, <root>\instances\<appid>, where the package was unpacked. It
// runs until it is ended.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace EmulationStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var options = args.Where(arg => arg.StartsWith("--") && arg.Contains('='))
                .ToDictionary(arg => arg.Substring(2, arg.IndexOf('=') - 2), arg => arg.Substring(arg.IndexOf('=') + 1).Trim('"'));
            if (!options.TryGetValue("appid", out var appId) || !options.TryGetValue("root", out var root) ||
                !int.TryParse(options.GetValueOrDefault("webport"), out int webPort))
            {
                Console.Error.WriteLine("Usage: GoPxLEmulation --appid=<package name> --root=<emulation folder> --webport=<port> [--baseport=<port>]");
                return 1;
            }

            var folder = Path.Combine(root, "instances", appId);
            var listener = new TcpListener(IPAddress.Loopback, webPort);
            listener.Start();
            Console.WriteLine($"Emulating {folder} on http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/.");
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    try
                    {
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        while (!string.IsNullOrEmpty(reader.ReadLine()))
                        {
                            // The request line and headers; every path gets the page.
                        }
                        var page = Encoding.UTF8.GetBytes(Page(appId, folder, options.GetValueOrDefault("baseport", "")));
                        stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: {page.Length}\r\nConnection: close\r\n\r\n"));
                        stream.Write(page);
                    }
                    catch (IOException)
                    {
                        // The browser went away.
                    }
                }
            }
        }

        /// <summary>
        /// The package's files, read afresh for every request.
        /// </summary>
        private static string Page(string appId, string folder, string basePort)
        {
            var html = new StringBuilder($"<html><head><title>{WebUtility.HtmlEncode(appId)}</title></head><body>");
            html.Append($"<h1>Emulation of {WebUtility.HtmlEncode(appId)}</h1><p>Base port {WebUtility.HtmlEncode(basePort)}</p>");
            if (!Directory.Exists(folder))
            {
                return html.Append($"<p>No package in {WebUtility.HtmlEncode(folder)}.</p></body></html>").ToString();
            }
            html.Append("<ul>");
            foreach (var file in new DirectoryInfo(folder).EnumerateFiles("*", SearchOption.AllDirectories).OrderBy(file => file.FullName))
            {
                html.Append($"<li>{WebUtility.HtmlEncode(Path.GetRelativePath(folder, file.FullName))} ({file.Length} bytes)</li>");
            }
            return html.Append("</ul></body></html>").ToString();
        }
    }
}
