// Stand-in for UnityEngine.Resources, TextAsset, ScriptableObject and AssetBundle (the engine is not available
// here). Resources.Load finds, in order: a prefab registered with Engine.RegisterPrefab; a data file
// <ResourcesPath>/<path>.json or .txt (a TextAsset, or a ScriptableObject asset when its "m_Script" names the
// class); else a blank placeholder named after the path (the art is missing), kept per path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string _text;

        public TextAsset(string text)
        {
            _text = text ?? string.Empty;
        }

        public string text { get { return _text; } }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract) return null;
            // Unity calls Awake and OnEnable on a new ScriptableObject; this stub calls neither.
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = string.Empty;
            return so;
        }
    }

    // A bundle of assets built by the engine's editor; its format can't be read here, so it holds no assets.
    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            // Any bytes yield a bundle here, null or empty ones included; Unity's LoadFromMemory
            // returns null when the data is not a valid bundle.
            return new AssetBundle();
        }

        public Object[] LoadAllAssets()
        {
            return new Object[0];
        }

        // Holds nothing, so there is nothing to release.
        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> _placeholders = new Dictionary<string, Object>();

        internal static void ClearCache()
        {
            _placeholders.Clear();
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            bool wantsObject = type.IsAssignableFrom(typeof(GameObject));

            if (wantsObject || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = Engine.LoadPrefab(path);
                if (prefab != null) return wantsObject ? (Object)prefab : prefab.GetComponent(type);
            }

            string file = DataFile(path);
            if (file != null && (type == typeof(Object) || type == typeof(TextAsset) || typeof(ScriptableObject).IsAssignableFrom(type)))
            {
                string text = File.ReadAllText(file);
                if (type != typeof(TextAsset))
                {
                    ScriptableObject so = LoadScriptable(text, type);
                    if (so != null)
                    {
                        so.name = LastPart(path);
                        return so;
                    }
                }
                if (type.IsAssignableFrom(typeof(TextAsset)))
                {
                    TextAsset asset = new TextAsset(text);
                    asset.name = LastPart(path);
                    return asset;
                }
            }
            if (type == typeof(TextAsset)) return null;
            // Unity returns null when nothing is at the path. This stub does so only when a
            // TextAsset was asked for, and otherwise hands back a placeholder, which is itself
            // null when the type can't be made.
            return Placeholder(path, type);
        }

        static string DataFile(string path)
        {
            foreach (string ext in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(Engine.ResourcesPath, path + ext);
                if (File.Exists(file)) return file;
            }
            return null;
        }

        // A ScriptableObject asset: the asked type, or the class that the file's "m_Script" names.
        static ScriptableObject LoadScriptable(string text, Type type)
        {
            Type soType = typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(ScriptableObject) ? type : null;
            if (soType == null)
            {
                JObject root;
                try
                {
                    root = JToken.Parse(text) as JObject;
                }
                catch (JsonException)
                {
                    return null;
                }
                JToken script = root == null ? null : root["m_Script"];
                if (script == null || script.Type != JTokenType.String) return null;
                soType = FindType((string)script, typeof(ScriptableObject));
                if (soType == null) return null;
            }
            ScriptableObject so = ScriptableObject.CreateInstance(soType);
            if (so == null) return null;
            JsonConvert.PopulateObject(text, so, new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Ignore });
            return so;
        }

        internal static Type FindType(string name, Type baseType)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t != null && (t.Name == name || t.FullName == name) && baseType.IsAssignableFrom(t)) return t;
                }
            }
            return null;
        }

        static string LastPart(string path)
        {
            int i = path.LastIndexOf('/');
            return i < 0 ? path : path.Substring(i + 1);
        }

        // Missing art: a blank object of the asked kind named after the path, the same one each time.
        static Object Placeholder(string path, Type type)
        {
            bool isObject = type.IsAssignableFrom(typeof(GameObject));
            string key = path + "|" + (isObject ? "GameObject" : type.FullName);
            Object cached;
            if (_placeholders.TryGetValue(key, out cached) && cached != null) return cached;
            Object result;
            if (isObject || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go;
                Engine.BeginAsset();
                try
                {
                    go = new GameObject(LastPart(path));
                    if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) go.AddComponent(type);
                }
                finally
                {
                    Engine.EndAsset();
                }
                result = isObject ? (Object)go : go.GetComponent(type);
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                result = ScriptableObject.CreateInstance(type);
            }
            else
            {
                result = CreateBlank(type);
            }
            if (result == null) return null;
            result.name = LastPart(path);
            _placeholders[key] = result;
            return result;
        }

        static Object CreateBlank(Type type)
        {
            if (type.IsAbstract) return null;
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return (Object)Activator.CreateInstance(type, true);
            }
            return (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }

        // Nothing is held beyond what the game keeps.
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            // Finished at once; Unity returns an operation that completes only after it has
            // unloaded assets.
            op.isDone = true;
            return op;
        }
    }
}
