/*
 * Starts one server for every test class in the "server" collection. It finds the folder holding
 * stubs/start by walking up from the test binaries, takes a free loopback port and runs the script
 * on it. It then polls the settings page once a second until it answers. Dispose stops the process
 * and deletes the temporary folder for theme files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace melmeno.ClassicTheme.Tests
{
    /// <summary>Runs stubs/start on a free loopback port for all the tests.</summary>
    public sealed class Server : IDisposable
    {
        readonly Process process;
        public readonly int Port;
        /// <summary>
        /// This is a fresh temporary folder that Browser.RegisterThemeFile writes into; Dispose
        /// deletes it.
        /// </summary>
        public readonly string ThemeFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public Server()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // The trailing '/' is trimmed because GetDirectoryName would otherwise return the same
            // folder.
            while (!File.Exists(Path.Combine(root, "stubs", "start")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            // Port 0 makes the system pick a free port; the listener is stopped so the script can
            // bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            process = Process.Start(new ProcessStartInfo("bash", "stubs/start " + Port) { WorkingDirectory = root, UseShellExecute = false });
            // Thread.Sleep sits in the increment position, so it runs only after a failed attempt.
            for (DateTime deadline = DateTime.Now.AddMinutes(5); ; Thread.Sleep(1000))
            {
                try
                {
                    new Browser(this, "ready").Get("/_layouts/settings.aspx");
                    return;
                }
                catch (Exception) when (DateTime.Now < deadline && !process.HasExited) { }
            }
        }

        public void Dispose()
        {
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit(30000);
            Directory.Delete(ThemeFolder, true);
        }
    }

    /// <summary>
    /// xUnit makes one Server for all classes marked with this collection and runs those classes
    /// one after another.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<Server> { }
}
