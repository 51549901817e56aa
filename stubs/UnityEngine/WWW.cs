/*
 * Stand-in of Unity's WWW, Texture and Shader: file:// reads the file, http:// fetches it with
 * HttpClient. Textures only hold the bytes; nothing is decoded or drawn.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum ThreadPriority
    {
        Low,
        BelowNormal,
        Normal,
        High,
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear,
    }

    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Task<byte[]> download;
        private Texture2D _texture;

        public ThreadPriority threadPriority = ThreadPriority.Normal;

        public WWW(string url)
        {
            if (url.StartsWith("file://"))
            {
                try
                {
                    download = Task.FromResult(File.ReadAllBytes(url.Substring("file://".Length)));
                }
                catch (IOException e)
                {
                    download = Task.FromException<byte[]>(e);
                }
            }
            else if (url.StartsWith("http://"))
            {
                download = client.GetByteArrayAsync(url);
            }
            else
            {
                download = Task.FromException<byte[]>(new NotSupportedException("Unsupported URL: " + url));
            }
        }

        public bool isDone
        {
            get { return download.IsCompleted; }
        }

        /// <summary>Null on success, else the reason the load failed.</summary>
        public string error
        {
            get { return download.IsFaulted ? download.Exception.InnerException.Message : null; }
        }

        public Texture2D texture
        {
            get
            {
                // Unity makes a new Texture2D on each read; this stub returns the first one again.
                if (_texture == null)
                {
                    _texture = new Texture2D(error == null ? download.Result : new byte[0]);
                }
                return _texture;
            }
        }
    }

    public class Texture : Object
    {
        public FilterMode filterMode;
    }

    public class Texture2D : Texture
    {
        public Texture2D(byte[] data)
        {
            bytes = data;
        }

        public byte[] bytes { get; private set; }

        public void Compress(bool highQuality)
        {
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            // Unity gives null for an unknown name; this stub always returns a new Shader.
            return new Shader { name = name };
        }
    }
}
