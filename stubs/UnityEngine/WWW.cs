// Stands in for the game engine's WWW and WWWForm: the POST is really sent (form-urlencoded); WWW is
// done when the answer came (the frame that waits on it lasts until then), and a failure is kept in
// `error`, never thrown.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<string> fields = new List<string>();

        public void AddField(string fieldName, string value) =>
            fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? ""));

        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
    }

    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;

        public string error { get; private set; }
        public override bool keepWaiting => !task.Wait(client.Timeout);

        public WWW(string url, byte[] postData)
        {
            task = Send(url, postData);
        }

        async Task Send(string url, byte[] postData)
        {
            try
            {
                var content = new ByteArrayContent(postData);
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var answer = await client.PostAsync(url, content).ConfigureAwait(false);
                if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
