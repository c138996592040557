// Stand-in for the Unity engine, which is not on these machines: only the members that src and example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using StbImageSharp;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            // Runs the whole iterator at once, ignoring yielded values, whereas Unity resumes the
            // routine after each yield on later frames.
            while (routine.MoveNext()) { }
        }

        public void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
        }
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;
        public void SetActive(bool value) => activeSelf = value;
    }

    public static class Application
    {
        public static string identifier;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WWWForm
    {
        public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        public void AddField(string fieldName, string value) => fields[fieldName] = value;
    }

    // Reads the hosting server's files below the folder that WWW_ROOT names, instead of the network.
    public class WWW : IDisposable
    {
        public string error, text;
        byte[] bytes;

        public WWW(string url, WWWForm form = null)
        {
            // With a form, the stub appends its app_id value to the file path rather than posting
            // the fields.
            string path = Path.Combine(Environment.GetEnvironmentVariable("WWW_ROOT"), Uri.UnescapeDataString(new Uri(url).AbsolutePath).TrimStart('/') + (form == null ? "" : form.fields["app_id"]));
            if (!File.Exists(path)) { error = "404 Not Found"; return; }
            bytes = File.ReadAllBytes(path);
            text = Encoding.UTF8.GetString(bytes);
        }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            try
            {
                ImageResult image = ImageResult.FromMemory(bytes);
                texture.width = image.Width;
                texture.height = image.Height;
            }
            catch { texture.width = texture.height = 8; } // Unity's placeholder when the data is no image
        }

        public void Dispose() => bytes = null;
    }

    public enum TextureFormat { ETC2_RGBA8 }

    public class Texture2D
    {
        public int width, height;
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }
    }

    public class Sprite
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture, rect = rect };
    }

    /// <summary>
    /// Ignores its arguments, unlike Unity's Rect, which keeps them.
    /// </summary>
    public struct Rect { public Rect(float x, float y, float width, float height) { } }

    public struct Vector2 { public Vector2(float x, float y) { } }
}

namespace UnityEngine.UI
{
    public class Image { public Sprite sprite; }
    public class Text { public string text; }
}
