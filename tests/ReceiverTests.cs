// The library's calls and the module's jobs against the receiver stand-in.
using System;
using System.Linq;
using System.Threading;
using Extio3API;
using Xunit;

namespace Extio3.Tests
{
    /// <summary>
    /// The fixture's receiver is shared by all these tests, so CurrentConnection carries over
    /// between them; each check of it follows right after the push or call that set it.
    /// </summary>
    public class ReceiverTests : IClassFixture<ReceiverStandIn>
    {
        readonly ReceiverStandIn receiver;
        readonly SwapConnections methods = new SwapConnections();

        public ReceiverTests(ReceiverStandIn receiver) { this.receiver = receiver; }

        /// <summary>
        /// The login result is not checked here; if it fails, a later assertion in the calling test
        /// fails instead.
        /// </summary>
        Panel LoggedInPanel()
        {
            var panel = new Panel();
            panel.LogIn(receiver.Address, "admin", "secret");
            return panel;
        }

        [Fact]
        public void AutoLogInChecksTheCredentials()
        {
            Assert.Equal("Success", methods.AutoLogIn(receiver.Address, "admin", "secret"));
            Assert.Equal("Invalid IP Address. 401", methods.AutoLogIn(receiver.Address, "admin", "wrong"));
        }

        /// <summary>
        /// The expected list gives units first as their names, then aggregations as value;key, then
        /// "No Source Found" entries; the second row expects A9 to be left out and the third T10.
        /// </summary>
        [Theory]
        [InlineData("[\"TX-1\"]", "[{\"key\": \"AGG-7\", \"value\": \"Desk\"}]",
            "TX-1,Desk;AGG-7,No Source Found,No Source Found,No Source Found,No Source Found,No Source Found,No Source Found,No Source Found,No Source Found,")]
        [InlineData("[\"TX-1\", \"TX-2\"]", "[{\"key\": \"A1\", \"value\": \"V1\"}, {\"key\": \"A2\", \"value\": \"V2\"}, {\"key\": \"A3\", \"value\": \"V3\"}, {\"key\": \"A4\", \"value\": \"V4\"}, {\"key\": \"A5\", \"value\": \"V5\"}, {\"key\": \"A6\", \"value\": \"V6\"}, {\"key\": \"A7\", \"value\": \"V7\"}, {\"key\": \"A8\", \"value\": \"V8\"}, {\"key\": \"A9\", \"value\": \"V9\"}]",
            "TX-1,TX-2,V1;A1,V2;A2,V3;A3,V4;A4,V5;A5,V6;A6,V7;A7,V8;A8,")]
        [InlineData("[\"T1\", \"T2\", \"T3\", \"T4\", \"T5\", \"T6\", \"T7\", \"T8\", \"T9\", \"T10\"]", "[]",
            "T1,T2,T3,T4,T5,T6,T7,T8,T9,")]
        public void RetrieveDeviceInfoListsUnitsThenAggregationsThenEmptySources(string units, string aggregations, string sources)
        {
            // Plain text replacement swaps both arrays, so the two search strings must match Data
            // character for character.
            string data = ReceiverStandIn.Data.Replace("[\"TX-1\"]", units).Replace("[{\"key\": \"AGG-7\", \"value\": \"Desk\"}]", aggregations);
            using (var device = new ReceiverStandIn(data))
            {
                // The prefix is "Success", then product name, friendly name and serial number from
                // Data, each followed by a comma; the last source ends with a comma too.
                Assert.Equal("Success,EXTIO3 RX,Lab RX,RX-9," + sources, methods.RetrieveDeviceInfo(device.Address, "admin", "secret"));
            }
        }

        [Fact]
        public void GetCommandReturnsTheBodyOrTheStatus()
        {
            Assert.Contains("\"key\":\"AGG-7\"", methods.GetCommand(receiver.Address, "/api/rx/aggregations?AggregationContentType=Summary"));
            Assert.Equal("Invalid IP Address. 404", methods.GetCommand(receiver.Address, "/api/none"));
        }

        [Fact]
        public void ConnectToSwitchesTheReceiver()
        {
            Assert.Equal("404", methods.ConnectTo(receiver.Address, "admin", "secret", "TX-404"));
            Assert.Equal("Current connection: TX-1", methods.ConnectTo(receiver.Address, "admin", "secret", "TX-1"));
            // The Receiver object runs in this process, so the test can read the connection it
            // recorded directly.
            Assert.Equal("TX-1", receiver.Receiver.CurrentConnection);
        }

        [Fact]
        public void LoginFillsTheDeviceAndSourcesThenClosesTheLoginPage()
        {
            var panel = new Panel();
            // Raising LOGINPAGE first lets the test see it lowered after a successful login.
            panel.Push("CONNECTORDISCONNECT");
            panel.LogIn(receiver.Address, "admin", "secret");

            Assert.Equal("Disconnect", panel.Outputs["LOGINSTATUS"]);
            Assert.Equal("EXTIO3 RX", panel.Outputs["PRODUCTNAME"]);
            Assert.Equal("Lab RX", panel.Outputs["FRIENDLYNAME"]);
            Assert.Equal("RX-9", panel.Outputs["SERIALNUMBER"]);
            Assert.Equal(receiver.Address, panel.Outputs["IPV4"]);
            Assert.Equal(new[] { "TX-1", "Desk", "No Source Found" }, new[] { panel.Outputs["BN1"], panel.Outputs["BN2"], panel.Outputs["BN9"] });
            // LOGINPAGE is still "1" when LogIn returns and drops to "0" only later, so the
            // lowering happens in a deferred callback; SpinUntil polls for up to five seconds.
            Assert.Equal("1", panel.Outputs["LOGINPAGE"]);
            Assert.True(SpinWait.SpinUntil(() => panel.Outputs["LOGINPAGE"] == "0", TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public void LoginWithWrongCredentialsAsksAgain()
        {
            var panel = new Panel();
            panel.LogIn(receiver.Address, "admin", "wrong");

            Assert.Equal("Wrong credential, re-input again.", panel.Outputs["NOTICEDISCONNECT"]);
            // A failed login leaves LOGINSTATUS at its start value, so the panel still offers to
            // connect.
            Assert.Equal("Connect to Receiver", panel.Outputs["LOGINSTATUS"]);
        }

        [Fact]
        public void SourceButtonsSwitchByUnitOrAggregationKey()
        {
            var panel = LoggedInPanel();

            // B2 is the second source, the aggregation Desk: the receiver is switched by its key
            // AGG-7, while the message shows its value.
            panel.Push("B2");
            Assert.Equal("AGG-7", receiver.Receiver.CurrentConnection);
            Assert.Equal("Current connection: Desk", panel.Outputs["PROCESSMESSAGE"]);

            panel.Push("B1");
            Assert.Equal("TX-1", receiver.Receiver.CurrentConnection);
            Assert.Equal("Success", panel.Outputs["SWITCHSTATUS"]);
            Assert.Equal("Current connection: TX-1", panel.Outputs["PROCESSMESSAGE"]);

            // With the fixture's data, the third source is a "No Source Found" entry, so this push
            // is expected to report an error.
            panel.Push("B3");
            Assert.Equal("No Souce Found.", panel.Outputs["PROCESSMESSAGE"]);
            Assert.Equal("Error", panel.Outputs["SWITCHSTATUS"]);
        }

        [Fact]
        public void DisconnectPageShowsTheDeviceAndConfirmLogsOut()
        {
            var panel = LoggedInPanel();
            panel.Push("CONNECTORDISCONNECT");
            Assert.Equal("1", panel.Outputs["DISCONNECTPAGE"]);
            // The disconnect page repeats the device fields under its own output names FNAME,
            // SNUMBER, PNAME and IP.
            Assert.Equal(new[] { "Lab RX", "RX-9", "EXTIO3 RX", receiver.Address },
                new[] { panel.Outputs["FNAME"], panel.Outputs["SNUMBER"], panel.Outputs["PNAME"], panel.Outputs["IP"] });

            panel.Push("CLOSEDISCONNECTPAGE");
            Assert.Equal("0", panel.Outputs["DISCONNECTPAGE"]);

            panel.Push("CONNECTORDISCONNECT");
            // CONFIRM is expected to restore the start values of the sources, status and device
            // fields, and to log out, so B1 asks for login again.
            panel.Push("CONFIRM");
            Assert.Equal("0", panel.Outputs["DISCONNECTPAGE"]);
            Assert.All(Enumerable.Range(1, 9), i => Assert.Equal("No Source Found", panel.Outputs["BN" + i]));
            Assert.Equal("No status yet", panel.Outputs["SWITCHSTATUS"]);
            Assert.Equal("", panel.Outputs["PRODUCTNAME"]);
            panel.Push("B1");
            Assert.Equal("Login Required!", panel.Outputs["PROCESSMESSAGE"]);
        }
    }
}
