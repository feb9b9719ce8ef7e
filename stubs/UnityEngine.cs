// Stand-in for the Unity engine, which does not run here: only the members that the scripts in src/
// and the start (example/) call. Requests of WWW go out for real; WWW_SERVER points them at this machine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies a GameObject with all its children and their components; the copy has no parent.
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)(original as GameObject).Copy();
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            return Attach(new T());
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal T Find<T>() { return components.OfType<T>().FirstOrDefault(); }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            foreach (Component component in components.Where(c => !(c is Transform)))
                copy.Attach(component.Clone());
            foreach (Transform child in transform.children)
                child.gameObject.Copy().transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.Find<T>(); }

        internal Component Clone() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Transform root { get { return parent == null ? this : parent.root; } }

        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list here, which the
        /// tests expect; Unity throws its own exception instead.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        // Runs the coroutine to its end; as in Unity, an exception inside it is logged and ends it alone.
        public void StartCoroutine(IEnumerator routine)
        {
            try
            {
                // All steps run at once and yielded values are ignored, whereas Unity runs a
                // coroutine to its first yield and resumes it on later frames.
                while (routine.MoveNext()) { }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class HelpURLAttribute : Attribute
    {
        public HelpURLAttribute(string url) { }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    // A GET, or a POST of the form URL-encoded, finished inside the constructor.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            string server = Environment.GetEnvironmentVariable("WWW_SERVER");
            if (!string.IsNullOrEmpty(server)) url = server.TrimEnd('/') + new Uri(url).PathAndQuery;
            try
            {
                // This blocks until the reply arrives, unlike Unity's WWW, which loads in the
                // background; a failure here gives empty text and no error, whereas Unity also
                // offers an error property.
                HttpResponseMessage response = form == null
                    ? client.GetAsync(url).GetAwaiter().GetResult()
                    : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
                text = response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
            catch (HttpRequestException)
            {
                text = "";
            }
        }

        public string text { get; }
    }
}

namespace UnityEngine.Networking
{
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class InputField : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
    }
}
