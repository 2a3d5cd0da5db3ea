// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient (which honours the standard
// http_proxy setting); response header names are upper-cased as Unity does.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public class WWW : IDisposable
    {
        static HttpClient client;
        internal static HttpClient Client { get { return client ??= new HttpClient(); } }

        readonly Task task;
        byte[] data;
        string failure;
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            task = Fetch(form);
        }

        async Task Fetch(WWWForm form)
        {
            try
            {
                HttpResponseMessage reply = form == null ? await Client.GetAsync(url)
                    : await Client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                data = await reply.Content.ReadAsByteArrayAsync();
                foreach (var h in reply.Headers) headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                foreach (var h in reply.Content.Headers) headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                if (!reply.IsSuccessStatusCode) failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
            catch (Exception e) { failure = e.Message; }
        }

        public string url { get; }
        public bool isDone { get { return task.IsCompleted; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return Texture2D.Decode(bytes); } }
        public Dictionary<string, string> responseHeaders { get { return isDone ? headers : new Dictionary<string, string>(); } }
        /// <summary>
        /// Dispose does nothing here, so an unfinished request keeps running, where Unity's WWW
        /// aborts a download still in progress.
        /// </summary>
        public void Dispose() { }
    }
}
