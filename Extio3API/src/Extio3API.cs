/*
 * Sends HTTPS requests to a receiver's REST API and turns each reply into a plain string for the
 * caller. Each public method builds its own client and request, sends it synchronously, and then
 * maps the result to a string. Status 200 gives a success string, any other status gives text
 * holding the code, and any exception gives its message, which is also printed to the Crestron
 * console. No state is kept between calls, so the methods can be called in any order.
 * RetrieveDeviceInfo calls GetCommand to fetch aggregation data after it has read the context
 * document.
 */
using System;
using System.Text;
using Crestron.SimplSharp.Net.Https;
using Crestron.SimplSharp.Net.Http;
using Crestron.SimplSharp;
using Crestron.SimplSharp.Net;
using RequestType = Crestron.SimplSharp.Net.Https.RequestType;
using UrlParser = Crestron.SimplSharp.Net.Http.UrlParser;



using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace Extio3API
{
    /// <summary>
    /// Holds no fields, so every method must be given the address and any credentials it needs on
    /// each call.
    /// </summary>
    public class SwapConnections
    {
        public SwapConnections() { }


        /// <summary>
        /// Asks the autologin endpoint to accept the given credentials and returns "Success" only
        /// when the status is 200.
        /// </summary>
        public string AutoLogIn(string ipAddress, string username, string password)
        {
            try
            {
                // The credential is "user:pass" as ASCII bytes, then Base64; ASCII encoding turns
                // any non-ASCII character into '?' before encoding.
                string userNamePassword = username + ":" + password;
                string encodedCredential = System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(userNamePassword));
                var client = new HttpsClient();
                client.PeerVerification = false;
                client.HostVerification = false;
                UrlParser url = new UrlParser("https://" + ipAddress + "/api/rx/autologin");
                HttpsClientRequest httpsClientRequest;
                httpsClientRequest = new HttpsClientRequest { RequestType = RequestType.Get, Url = url };
                httpsClientRequest.Header.SetHeaderValue("Accept", "application/json");
                httpsClientRequest.Header.SetHeaderValue("Authorization", "Basic " + encodedCredential);
                httpsClientRequest.Header.SetHeaderValue("content-Type", "application/json");

                HttpsClientResponse httpsClientResponse = client.Dispatch(httpsClientRequest);
                if (httpsClientResponse.Code == 200)
                {
                    return "Success";
                }
                else
                {
                    // Every non-200 status gets this same prefix plus the numeric code, so wrong
                    // credentials returning 401 read as "Invalid IP Address. 401".
                    return "Invalid IP Address. " + httpsClientResponse.Code.ToString();
                }
            }
            catch (Exception exception)
            {
                // Connection errors and timeouts end up here, and the caller can only tell them
                // from success by the returned text.
                CrestronConsole.PrintLine(exception.Message);
                return exception.Message;
            }
        }

        /// <summary>
        /// Sends no Authorization header. It returns "Success", product name, friendly name, serial
        /// number, then source entries, all comma-separated with a trailing comma.
        /// </summary>
        public string RetrieveDeviceInfo(string ipAddress, string username, string password)
        {
            try
            {
                var client = new HttpsClient();
                client.PeerVerification = false;
                client.HostVerification = false;
                UrlParser url = new UrlParser("https://" + ipAddress + "/api/context");
                HttpsClientRequest httpsClientRequest;
                httpsClientRequest = new HttpsClientRequest { RequestType = RequestType.Get, Url = url };
                httpsClientRequest.Header.SetHeaderValue("Accept", "application/json");
                httpsClientRequest.Header.SetHeaderValue("content-Type", "application/json");

                HttpsClientResponse httpsClientResponse = client.Dispatch(httpsClientRequest);
                if (httpsClientResponse.Code == 200)
                {
                    JObject context = JObject.Parse(httpsClientResponse.ContentString);
                    // If any key on these paths is missing, the chained indexers throw, and the
                    // outer catch returns that message instead.
                    JArray source = (JArray)context["context"]["rxSettings"]["fastSwitchUnits"];
                    string productName = context["context"]["commonInformation"]["productName"].ToString();
                    string friendlyName = context["context"]["commonSettings"]["friendlyName"].ToString();
                    string serialNumber = context["context"]["commonInformation"]["serialNumber"].ToString();


                    string output = "Success," + productName + "," + friendlyName + "," + serialNumber;
                    int sourceAmount;
                    int i;
                    int index;

                    // With up to eight fast-switch units, they are all listed and the rest of the
                    // slots come from aggregations; with nine or more, only units are listed and
                    // no aggregation request is made.
                    if (source.Count < 9)
                    {
                        // sourceAmount holds the last index rather than the count, which is why
                        // the aggregation loops start at sourceAmount + 1.
                        sourceAmount = source.Count - 1 ;
                        for (i = 0; i <= sourceAmount; i++)
                        {
                            output = output + "," + source[i].ToString();
                        }
                        // On a non-200 reply GetCommand returns error text instead of throwing, so
                        // the parse on the next line throws and the catch returns the parser's
                        // message.
                        string sourceAggregationResults = GetCommand(ipAddress, "/api/rx/aggregations?AggregationContentType=Summary");
                        JObject sourceAggregations = JObject.Parse(sourceAggregationResults);
                        JArray sourceAggregation = (JArray)sourceAggregations["summarizedList"];
                        // Example: with 3 units (sourceAmount 2) and 4 aggregations, index is 6,
                        // aggregations fill positions 3 to 6, and positions 7 to 9 get the padding
                        // text.
                        if (sourceAggregation.Count + sourceAmount < 9)
                        {
                            index = sourceAggregation.Count + sourceAmount;
                            for (i = sourceAmount + 1; i <= index; i++)
                            {
                                // Each aggregation is written as value;key, and i - sourceAmount -
                                // 1 maps the position back to a zero-based aggregation index.
                                output = output + "," + sourceAggregation[i - sourceAmount -1]["value"].ToString() + ";" + sourceAggregation[i - sourceAmount -1]["key"].ToString();
                            }
                            for (i = index + 1; i <= 9; i++)
                            {
                                output = output + ",No Source Found";
                            }
                        }
                        else
                        {
                            // Here the aggregations reach or pass the limit, so they are cut at
                            // position 9. With 3 units and 7 aggregations, positions 3 to 9 use
                            // aggregations 0 to 6, and the branch condition ensures that many
                            // exist.
                            index = 9;
                            for (i = sourceAmount + 1; i <= index; i++)
                            {
                                output = output + "," + sourceAggregation[i -sourceAmount - 1]["value"].ToString() + ";" + sourceAggregation[i - sourceAmount - 1]["key"].ToString();
                            }
                        }
                    }
                    else
                    {
                        // Exactly the first nine units are written; later ones are dropped.
                        sourceAmount = 9;
                        for (i = 0; i < sourceAmount; i++)
                        {
                            output = output + "," + source[i].ToString();
                        }
                    }

                    // The trailing comma is added in every success path, so the last field is
                    // always followed by a separator.
                    return output + ",";
                }
                else
                {
                    return "Invalid IP Address. " + httpsClientResponse.Code.ToString();
                }
            }
            catch (Exception exception)
            {
                CrestronConsole.PrintLine(exception.Message);
                return exception.Message;
            }
        }

        /// <summary>
        /// A generic GET for any path. command is joined straight onto the address, so it must
        /// begin with "/" and carry its own query string.
        /// </summary>
        public string GetCommand(string ipAddress, string command)
        {
            try
            {
                var client = new HttpsClient();
                client.PeerVerification = false;
                client.HostVerification = false;
                UrlParser url = new UrlParser("https://" + ipAddress + command);
                HttpsClientRequest httpsClientRequest;
                httpsClientRequest = new HttpsClientRequest { RequestType = RequestType.Get, Url = url };

                httpsClientRequest.Header.SetHeaderValue("Accept", "application/json");
                httpsClientRequest.Header.SetHeaderValue("content-Type", "application/json");

                HttpsClientResponse httpsClientResponse = client.Dispatch(httpsClientRequest);
                if (httpsClientResponse.Code == 200)
                {
                    // Returns the raw body unparsed, and callers get error text through the same
                    // string return, so they must check which one they received.
                    return httpsClientResponse.ContentString;
                }
                else
                {
                    return "Invalid IP Address. " + httpsClientResponse.Code.ToString();
                }
            }
            catch (Exception exception)
            {
                CrestronConsole.PrintLine(exception.Message);
                return exception.Message;
            }
        }

        /// <summary>
        /// Sends a Basic-authenticated POST with no body, asking the receiver to switch to the
        /// transmitter with the given serial number.
        /// </summary>
        public string ConnectTo(string receiverIPAddress, string receiverUsername, string receiverPassword, string transmitterSerialNumber)
        {
            CrestronConsole.PrintLine(transmitterSerialNumber);
            string userNamePassword = receiverUsername + ":" + receiverPassword;
            // The credentials are encoded before the try block, so a null username or password
            // still concatenates without throwing.
            string encodedCredential = System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(userNamePassword));
            try
            {
                var client = new HttpsClient();
                client.PeerVerification = false;
                client.HostVerification = false;
                // The serial number is appended to the path as given, with no escaping.
                UrlParser url = new UrlParser("https://" + receiverIPAddress + "/api/rx/connect/switch/" + transmitterSerialNumber);
                CrestronConsole.PrintLine("");
                CrestronConsole.PrintLine(url.ToString());
                HttpsClientRequest httpsClientRequest;
                httpsClientRequest = new HttpsClientRequest { RequestType = RequestType.Post, Url = url };
                httpsClientRequest.Header.SetHeaderValue("Accept", "application/json");
                httpsClientRequest.Header.SetHeaderValue("Authorization", "Basic " + encodedCredential);
                httpsClientRequest.Header.SetHeaderValue("content-Type", "application/json");
                //Send request and get response

                HttpsClientResponse httpsClientResponse = client.Dispatch(httpsClientRequest);

                //Check http response
                if (httpsClientResponse.Code == 200)
                {
                    CrestronConsole.PrintLine(httpsClientResponse.Code.ToString());
                    // The success text echoes the requested serial number rather than anything
                    // read from the response.
                    return "Current connection: " + transmitterSerialNumber;
                }
                else
                {
                    CrestronConsole.PrintLine(httpsClientResponse.Code.ToString());
                    // Unlike the other methods, a non-200 reply returns only the bare numeric code
                    // with no prefix.
                    return httpsClientResponse.Code.ToString();
                }
            }
            catch (Exception exception)
            {
                CrestronConsole.PrintLine(exception.Message);
                return exception.Message;
            }
        }
    }
}
