// Stands in for UnityEngine.WWW: an HTTP POST of a JSON body on a background task.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        volatile bool done;

        public bool isDone => done;
        public string text { get; private set; }
        public string error { get; private set; }

        public WWW(string url, byte[] postData)
        {
            Task.Run(async () =>
            {
                try
                {
                    ByteArrayContent content = new ByteArrayContent(postData ?? new byte[0]);
                    // Every post is sent as JSON here, whereas Unity's WWW with raw post data
                    // defaults to a form-urlencoded content type.
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    HttpResponseMessage response = await client.PostAsync(url, content);
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                done = true;
            });
        }
    }
}
