// Stand-in of the Unity engine (not Unity): WWW posts its form over real HTTP; a coroutine that
// yields it resumes once the answer is in.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { _fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW
    {
        static readonly HttpClient _client = new HttpClient();
        readonly Task _request;

        public WWW(string url, WWWForm form)
        {
            _request = Send(url, form);
        }

        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return _request.IsCompleted; } }

        async Task Send(string url, WWWForm form)
        {
            try
            {
                using (HttpResponseMessage response = await _client.PostAsync(url, new FormUrlEncodedContent(form._fields)))
                {
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (System.Exception e)
            {
                error = e.Message;
            }
        }

        /// <summary>
        /// Disposing does nothing in this stub, and the request runs on to its end. Unity's Dispose
        /// aborts a download that is still running.
        /// </summary>
        public void Dispose() { }
    }
}
