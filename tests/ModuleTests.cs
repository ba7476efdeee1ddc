// The module's jobs that need no receiver, and the library's failed connection.
using System.Linq;
using Extio3API;
using Xunit;

namespace Extio3.Tests
{
    /// <summary>
    /// Each test builds its own Panel and starts no receiver, so only the outputs set at start or
    /// by buttons that reach no receiver are checked.
    /// </summary>
    public class ModuleTests
    {
        [Fact]
        public void StartShowsTheInitialOutputs()
        {
            var panel = new Panel();

            // The expected texts are compared exactly, character for character, against the last
            // value recorded for each output name.
            Assert.Equal("Login reguired!", panel.Outputs["NOTICELOGIN"]);
            Assert.Equal("No status yet", panel.Outputs["SWITCHSTATUS"]);
            Assert.Equal("Connect to Receiver", panel.Outputs["LOGINSTATUS"]);
            Assert.All(Enumerable.Range(1, 9), i => Assert.Equal("No Source Found", panel.Outputs["BN" + i]));
            // These outputs are expected to hold an empty string rather than be missing, so the
            // module sets each one at start.
            Assert.All(new[] { "PRODUCTNAME", "FRIENDLYNAME", "SERIALNUMBER", "IPV4", "PROCESSMESSAGE" }, name => Assert.Equal("", panel.Outputs[name]));
        }

        [Fact]
        public void SourceButtonBeforeLoginAsksForLogin()
        {
            var panel = new Panel();
            // No LOGIN has been pushed, so the module has no address or credentials when B1
            // arrives.
            panel.Push("B1");

            Assert.Equal("Login Required!", panel.Outputs["PROCESSMESSAGE"]);
        }

        [Fact]
        public void ConnectButtonWhileLoggedOutOpensTheLoginPageAndCloseLowersIt()
        {
            var panel = new Panel();
            panel.Push("CONNECTORDISCONNECT");
            // Digital outputs reach Outputs through ushort.ToString in DigitalOutput.Value, so a
            // raised page reads "1" and a lowered one "0".
            Assert.Equal("1", panel.Outputs["LOGINPAGE"]);
            Assert.Equal("0", panel.Outputs["DISCONNECTPAGE"]);

            panel.Push("CLOSELOGINPAGE");
            Assert.Equal("0", panel.Outputs["LOGINPAGE"]);
        }

        [Fact]
        public void AutoLogInWhereNothingListensReturnsTheFailure()
        {
            // FreePort gives a loopback port whose listener has already been stopped, so the
            // connection should be refused; the test expects the failure as returned text, not as
            // an exception.
            string result = new SwapConnections().AutoLogIn("127.0.0.1:" + ReceiverStandIn.FreePort(), "admin", "secret");

            Assert.Contains("Connection refused", result);
        }
    }
}
