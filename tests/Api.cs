using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IXBENEX.Tests
{
    /// <summary>
    /// Calls the running service as the app does: JSON POST to WS_MobileAPI.asmx/METHOD, signed with
    /// the HMAC-SHA256 key chain of the helper's get...SignatureKey methods.
    /// </summary>
    public static class Api
    {
        public const string Url = "http://127.0.0.1:8080/WS_MobileAPI.asmx/";
        public const string Key = "SIGNATURE_KEY_PLACEHOLDER";
        public const string SourceKey = "YOUR_SECRET_KEY";
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromMinutes(2) };

        /// <summary>Posts {paramName: request} to the web method and answers the "d" object.</summary>
        public static JObject Call(string method, string paramName, object request)
        {
            string body = new JObject { [paramName] = JObject.FromObject(request) }.ToString(Formatting.None);
            HttpResponseMessage res = client.PostAsync(Url + method, new StringContent(body, Encoding.UTF8, "application/json")).Result;
            string text = res.Content.ReadAsStringAsync().Result;
            if (!res.IsSuccessStatusCode)
                throw new Exception(method + ": HTTP " + (int)res.StatusCode + " " + text);
            return (JObject)JObject.Parse(text)["d"];
        }

        /// <summary>Base64 of the key chain: HMAC over each part in turn, then "SignatureVersion4".</summary>
        public static string Sign(string key, params string[] parts)
        {
            byte[] k = Encoding.UTF8.GetBytes(key);
            foreach (string part in parts)
                k = Hmac(part, k);
            return Convert.ToBase64String(Hmac("SignatureVersion4", k));
        }

        static byte[] Hmac(string data, byte[] key)
        {
            using (HMACSHA256 h = new HMACSHA256(key))
                return h.ComputeHash(Encoding.UTF8.GetBytes(data ?? ""));
        }

        /// <summary>The folder where start.sh keeps what the stand-ins received (mail/, sms/).</summary>
        public static readonly string Run = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.run"));

        /// <summary>Waits for a message holding the text in a stand-in's folder ("mail/new" or "sms") and answers it.</summary>
        public static string WaitFor(string folder, string text)
        {
            for (int i = 0; i < 60; i++)
            {
                string dir = System.IO.Path.Combine(Run, folder);
                if (System.IO.Directory.Exists(dir))
                    foreach (string file in System.IO.Directory.GetFiles(dir))
                    {
                        string message = System.IO.File.ReadAllText(file);
                        if (message.Contains(text))
                            return message;
                    }
                System.Threading.Thread.Sleep(500);
            }
            throw new Exception("no message in " + folder + " holds " + text);
        }

        public static string Today
        {
            get { return DateTime.UtcNow.ToString("yyyyMMdd"); }
        }
    }
}
