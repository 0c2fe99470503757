// Stand-in for the Unity engine's WWW and WWWForm: file:// paths (their ?query dropped) and plain paths are read from disk,
// http:// URLs go through HttpClient (a form is POSTed url-encoded). The request runs in the
// background; a coroutine that yields the WWW waits until isDone. texture and assetBundle: see
// Texture.cs and Resources.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            m_fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    public class WWW
    {
        private static readonly HttpClient s_client = new HttpClient();
        private readonly Task m_task;
        private byte[] m_bytes = new byte[0];
        private string m_error;

        public string url;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            m_task = Task.Run(() => Fetch(form));
        }

        private async Task Fetch(WWWForm form)
        {
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    HttpResponseMessage reply = form == null
                        ? await s_client.GetAsync(url)
                        : await s_client.PostAsync(url, new FormUrlEncodedContent(form.m_fields));
                    m_bytes = await reply.Content.ReadAsByteArrayAsync();
                    if (!reply.IsSuccessStatusCode)
                    {
                        m_error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
                    }
                }
                else
                {
                    string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
                    if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) && path.IndexOf('?') >= 0)
                    {
                        path = path.Substring(0, path.IndexOf('?'));   // a file URL's query names no file
                    }
                    m_bytes = File.ReadAllBytes(path);
                }
            }
            catch (Exception e)
            {
                m_error = e.Message;
            }
        }

        public bool isDone
        {
            get { return m_task.IsCompleted; }
        }

        public string error
        {
            get { return isDone ? m_error : null; }
        }

        public byte[] bytes
        {
            get { return isDone ? m_bytes : new byte[0]; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        /// <summary>A new texture from the downloaded image (8 x 8 and blank when the bytes are no image).</summary>
        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(8, 8, TextureFormat.RGB24, false);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        /// <summary>The downloaded bundle (it loads nothing); null while loading or after an error.</summary>
        public AssetBundle assetBundle
        {
            get { return isDone && m_error == null ? new AssetBundle(url) : null; }
        }
    }
}
