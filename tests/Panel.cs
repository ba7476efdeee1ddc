// The processor's part in the tests: the module created, started and joined as a processor does it, with
// the last value of each output and a receiver stand-in on a free loopback port.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Crestron.Logos.SplusObjects;
using Extio3Receiver;
using UserModule_EXTIO3CRESTRONMODULE;

namespace Extio3.Tests
{
    /// <summary>
    /// One Panel owns one module instance and runs the same start sequence as Program.Main, so each
    /// test begins from the module's initial outputs.
    /// </summary>
    public class Panel
    {
        /// <summary>
        /// Holds each output's last value by its declared name; writes can come from other threads,
        /// because CreateWait runs its callback on a thread of its own.
        /// </summary>
        public readonly ConcurrentDictionary<string, string> Outputs = new ConcurrentDictionary<string, string>();
        readonly UserModuleClass_EXTIO3CRESTRONMODULE module = new UserModuleClass_EXTIO3CRESTRONMODULE("EXTIO3", "1", CrestronStringEncoding.eEncodingASCII);

        public Panel()
        {
            // The handler is attached before the three start calls, so outputs set during start
            // are recorded too; StartShowsTheInitialOutputs relies on this.
            module.OutputChanged += (name, value) => Outputs[name] = value;
            module.LogosSplusInitialize();
            module.LogosSimplSharpInitialize();
            module.FunctionMain(null);
        }

        /// <summary>
        /// Signal looks the field up by name through reflection: a name that is not a field gives
        /// null, so Push throws NullReferenceException, and a field of another type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public void Push(string input) { ((DigitalInput)module.Signal(input)).Push(); }

        public void LogIn(string address, string username, string password)
        {
            ((StringInput)module.Signal("IPADDRESS")).UpdateValue(address);
            ((StringInput)module.Signal("USERNAME")).UpdateValue(username);
            ((StringInput)module.Signal("PASSWORD")).UpdateValue(password);
            // The three strings are set before LOGIN is pushed; Push calls each handler on the
            // calling thread, so whatever the module does not defer to a wait is finished when
            // LogIn returns.
            Push("LOGIN");
        }
    }

    /// <summary>
    /// Runs a Receiver in this process on a loopback port with its own temporary data file; as an
    /// xUnit class fixture, one instance is shared by a test class and disposed after it.
    /// </summary>
    public sealed class ReceiverStandIn : IDisposable
    {
        /// <summary>
        /// Property names are camelCase to match JsonSerializerOptions.Web in Receiver; the
        /// username and password here are the ones the tests log in with.
        /// </summary>
        public const string Data = "{\"productName\": \"EXTIO3 RX\", \"friendlyName\": \"Lab RX\", \"serialNumber\": \"RX-9\", "
            + "\"username\": \"admin\", \"password\": \"secret\", \"fastSwitchUnits\": [\"TX-1\"], \"aggregations\": [{\"key\": \"AGG-7\", \"value\": \"Desk\"}]}";
        public readonly Receiver Receiver;
        public readonly string Address;
        /// <summary>
        /// GetTempFileName creates an empty file, which the constructor then overwrites with the
        /// data.
        /// </summary>
        readonly string dataFile = Path.GetTempFileName();

        public ReceiverStandIn() : this(Data) { }

        /// <summary>
        /// Lets a test start a second receiver with altered data beside the shared one.
        /// </summary>
        internal ReceiverStandIn(string data)
        {
            File.WriteAllText(dataFile, data);
            // FreePort has already released the port when Kestrel binds it, so another process
            // could take it in between.
            int port = FreePort();
            Receiver = new Receiver(port, dataFile);
            // The wait makes sure the server is listening before Address is set and any request is
            // sent.
            Receiver.App.StartAsync().Wait();
            Address = "127.0.0.1:" + port;
        }

        public static int FreePort()
        {
            // Port 0 makes the system choose an unused port, which is read back from LocalEndpoint
            // before the listener is stopped and the port freed.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // The server is stopped before the file is deleted, because every request reads the
            // file again.
            Receiver.App.StopAsync().Wait();
            File.Delete(dataFile);
        }
    }
}
