using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BranoTor.Tests
{
    /// <summary>
    /// Starts the stand-in Back end server (stubs/BackEnd) on a free port of 127.0.0.1 and stops it at the end
    /// </summary>
    public class BackEndFixture : IDisposable
    {
        public const string UserName = "tester";
        public const string Password = "Secret1!";

        private readonly Process _server;

        /// <summary>
        /// Address the stand-in listens on
        /// </summary>
        public string BaseAddress { get; private set; }

        public BackEndFixture()
        {
            var port = FreePort();
            this.BaseAddress = "http://127.0.0.1:" + port + "/";

            var start = new ProcessStartInfo("dotnet", "BackEnd.dll --urls " + this.BaseAddress + " --Users:" + UserName + "=" + Password)
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
            };
            this._server = Process.Start(start);
            this._server.BeginOutputReadLine();

            for (var tries = 0; ; tries++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException) when (tries < 150 && !this._server.HasExited)
                {
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// A port of 127.0.0.1 that nothing listens on
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A client of the stand-in for the test user, not yet logged in
        /// </summary>
        public WebApiClient NewClient(string apiRoute = "api", string password = Password)
        {
            return new WebApiClient(this.BaseAddress, apiRoute, UserName, password);
        }

        public void Dispose()
        {
            this._server.Kill(true);
            this._server.Dispose();
        }
    }
}
