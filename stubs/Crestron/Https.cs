// Stands in for Crestron's SIMPL# HTTPS client (Crestron.SimplSharp.Net.Https and .Net.Http): each Dispatch
// sends the request for real through System.Net.Http and returns the receiver's status code and body.
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Security;

namespace Crestron.SimplSharp.Net.Http
{
    public class UrlParser
    {
        readonly string url;

        public UrlParser(string url) { this.url = url; }
        public override string ToString() { return url; }
    }
}

namespace Crestron.SimplSharp.Net.Https
{
    using Crestron.SimplSharp.Net.Http;

    public enum RequestType { Get, Post }

    public class HttpsHeaders
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public void SetHeaderValue(string name, string value) { Values[name] = value; }
    }

    public class HttpsClientRequest
    {
        public RequestType RequestType { get; set; }
        public UrlParser Url { get; set; }
        public HttpsHeaders Header { get; } = new HttpsHeaders();
    }

    public class HttpsClientResponse
    {
        public int Code { get; internal set; }
        public string ContentString { get; internal set; }
    }

    public class HttpsClient
    {
        public bool PeerVerification { get; set; } = true;
        public bool HostVerification { get; set; } = true;

        // A connection that fails throws, as on the processor.
        public HttpsClientResponse Dispatch(HttpsClientRequest request)
        {
            var handler = new SocketsHttpHandler();
            handler.SslOptions.RemoteCertificateValidationCallback = (sender, certificate, chain, errors) =>
                errors == SslPolicyErrors.None || !PeerVerification
                || (!HostVerification && errors == SslPolicyErrors.RemoteCertificateNameMismatch);
            using (var client = new HttpClient(handler))
            using (var message = new HttpRequestMessage(request.RequestType == RequestType.Post ? HttpMethod.Post : HttpMethod.Get, request.Url.ToString()))
            {
                foreach (KeyValuePair<string, string> header in request.Header.Values)
                {
                    if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    {
                        message.Content = message.Content ?? new ByteArrayContent(new byte[0]);
                        message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                using (HttpResponseMessage response = client.Send(message))
                {
                    return new HttpsClientResponse { Code = (int)response.StatusCode, ContentString = response.Content.ReadAsStringAsync().Result };
                }
            }
        }
    }
}
