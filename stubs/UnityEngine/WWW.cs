// Stand-in for Unity's WWW: reads stubs/www/<host>/<path> (copied next to the assemblies) in place
// of the network; a missing file, or an offline machine, gives an error.
using System;
using System.IO;

namespace UnityEngine
{
    public class WWW
    {
        public string url { get; }
        public string text { get; } = "";
        public string error { get; }
        public bool isDone => true;

        public WWW(string url)
        {
            this.url = url;
            if (Application.internetReachability == NetworkReachability.NotReachable) { error = "Unable to resolve host"; return; }
            string file = null;
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && uri.Host.Length > 0)
                file = Path.Combine(AppContext.BaseDirectory, "www", uri.Host, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
            if (file == null || !File.Exists(file)) { error = "404 Not Found"; return; }
            text = File.ReadAllText(file);
        }

        /// <summary>The images are missing too: the texture becomes the blank placeholder.</summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
            texture.name = url;
            texture.Resize(64, 64, Color.white);
        }

        /// <summary>Nothing is held open here.</summary>
        public void Dispose() { }
    }
}
