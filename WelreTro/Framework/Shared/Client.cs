using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WelreTro.Utils;

namespace WelreTro.Framework.Shared
{
    /// <summary>
    /// The service client: posts each request as JSON to ServerUrl and reads the reply as JSON.
    /// The session travels in a cookie or in the SessionIdName header, and a new id comes back in
    /// the SetSessionIdName header. ChangeSecretKey agrees a secret key with the server through
    /// its RSA public key; encrypted payloads and socket requests then use that key.
    /// </summary>
    public class Client
    {
        private HttpClient http;

        private byte[] secretKey;

        public string ServerUrl { get; set; }

        public bool UseCookieSessionId { get; set; }

        public string SessionIdName { get; set; }

        public string SetSessionIdName { get; set; }

        public bool UseProxy { get; set; }

        public bool UseDefaultProxy { get; set; }

        public int ProxyPort { get; set; }

        public string ProxyAddress { get; set; }

        public string ProxyUsername { get; set; }

        public string ProxyPassword { get; set; }

        public string ProxyDomain { get; set; }

        /// <summary>
        /// The action that hands the server the new secret key.
        /// </summary>
        public string SetSecretKeyAlias { get; set; }

        /// <summary>
        /// The action whose reply is the server's RSA public key as XML.
        /// </summary>
        public string GetRSAPublicKeyAlias { get; set; }

        public CookieContainer Cookies { get; } = new CookieContainer();

        public string SessionId { get; set; }

        public DateTime LastPing { get; private set; } = DateTime.MinValue;

        /// <summary>
        /// No proxy unless UseProxy is set; then the system's proxy, or the given one with its
        /// credentials.
        /// </summary>
        public IWebProxy GetProxy()
        {
            if (!UseProxy)
            {
                return null;
            }
            if (UseDefaultProxy)
            {
                IWebProxy proxy = WebRequest.GetSystemWebProxy();
                proxy.Credentials = CredentialCache.DefaultCredentials;
                return proxy;
            }
            WebProxy webProxy = new WebProxy(ProxyAddress, ProxyPort);
            if (!string.IsNullOrEmpty(ProxyUsername))
            {
                webProxy.Credentials = new NetworkCredential(ProxyUsername, ProxyPassword, ProxyDomain);
            }
            return webProxy;
        }

        private HttpClient Http()
        {
            if (http == null)
            {
                IWebProxy proxy = GetProxy();
                http = new HttpClient(new HttpClientHandler
                {
                    CookieContainer = Cookies,
                    UseCookies = true,
                    Proxy = proxy,
                    UseProxy = proxy != null
                });
            }
            return http;
        }

        public async Task<ActRsl> XAsync(ActInf act)
        {
            ActInf sent = act;
            if (act is ActInfo info && info.EncryptInput)
            {
                sent = new ActInf { A = act.A, P = Encrypt(act.P ?? string.Empty) };
            }
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, ServerUrl)
            {
                Content = new StringContent(JsonConvert.SerializeObject(sent), Encoding.UTF8, "application/json")
            };
            if (!UseCookieSessionId && !string.IsNullOrEmpty(SessionId))
            {
                request.Headers.Add(SessionIdName, SessionId);
            }
            using (HttpResponseMessage response = await Http().SendAsync(request).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                if (response.Headers.TryGetValues(SetSessionIdName, out var values))
                {
                    SessionId = values.First();
                }
                LastPing = DateTime.Now;
                string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<ActRsl>(text);
            }
        }

        /// <summary>
        /// Keeps the session alive with a plain request to the server.
        /// </summary>
        public async Task PingAsync()
        {
            using (HttpResponseMessage response = await Http().GetAsync(ServerUrl).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                LastPing = DateTime.Now;
            }
        }

        /// <summary>
        /// Makes a new AES key, sends it encrypted with the server's RSA public key and keeps it
        /// when the server accepts it.
        /// </summary>
        public async Task<bool> ChangeSecretKeyAsync()
        {
            ActRsl publicKey = await XAsync(new ActInf { A = GetRSAPublicKeyAlias }).ConfigureAwait(false);
            if (publicKey.C != RslCode.Success)
            {
                return false;
            }
            RSAParameters parameters;
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKey.D);
                parameters = rsa.ExportParameters(false);
            }
            byte[] key;
            using (Aes aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.GenerateKey();
                key = aes.Key;
            }
            using (MemoryStream encrypted = RSAEncryptionHelper.Encrypt(Convert.ToBase64String(key), parameters))
            {
                ActRsl result = await XAsync(new ActInf { A = SetSecretKeyAlias, P = Convert.ToBase64String(encrypted.ToArray()) }).ConfigureAwait(false);
                if (result.C != RslCode.Success)
                {
                    return false;
                }
            }
            secretKey = key;
            return true;
        }

        public bool ChangeSecretKey()
        {
            return Task.Run(ChangeSecretKeyAsync).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The text of a socket request: its JSON, encrypted with the secret key once there is one.
        /// </summary>
        public string EncryptRequest(ActInfS request)
        {
            string json = JsonConvert.SerializeObject(request);
            return secretKey == null ? json : Encrypt(json);
        }

        /// <summary>
        /// AES with the secret key; the random IV goes first, and the whole is Base64 text.
        /// </summary>
        private string Encrypt(string text)
        {
            if (secretKey == null)
            {
                throw new InvalidOperationException("No secret key has been agreed with the server.");
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = secretKey;
                aes.GenerateIV();
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
                }
            }
        }
    }
}
