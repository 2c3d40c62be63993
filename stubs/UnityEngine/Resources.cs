// Stand-in of the Unity engine (not Unity): loads the game's data from the Resources folder of the
// build output. Text assets are plain files; a prefab is a JSON file of the plainest form:
// {"name": "...", "components": [{"type": "TypeName", "fields": {"field": value}}], "children": [ ... ]}
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        public static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(Folder, Path.GetDirectoryName(path) ?? string.Empty);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
            {
                Object asset = LoadFile(file, typeof(T));
                if (asset is T found) return found;
            }
            return null;
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> found = new List<Object>();
            string dir = Path.Combine(Folder, path);
            if (Directory.Exists(dir))
                foreach (string file in Directory.GetFiles(dir))
                {
                    Object asset = LoadFile(file, systemTypeInstance);
                    if (systemTypeInstance.IsInstanceOfType(asset)) found.Add(asset);
                }
            return found.ToArray();
        }

        static Object LoadFile(string file, Type type)
        {
            if (_loaded.TryGetValue(file, out Object asset) && !asset._destroyed) return asset;
            string text = File.ReadAllText(file);
            asset = type == typeof(GameObject) && file.EndsWith(".json") ? BuildPrefab(JObject.Parse(text)) : new TextAsset(text);
            asset.name = Path.GetFileNameWithoutExtension(file);
            return _loaded[file] = asset;
        }

        /// <summary>Builds a prefab asset: outside the scene, so no Awake runs until it is instantiated.</summary>
        static GameObject BuildPrefab(JObject description)
        {
            GameObject go = new GameObject((string)description["name"] ?? "Prefab", false);
            foreach (JObject component in (JArray)description["components"] ?? new JArray())
            {
                Component made = go.AddComponent(FindType((string)component["type"]));
                foreach (JProperty field in ((JObject)component["fields"] ?? new JObject()).Properties())
                    foreach (FieldInfo f in EngineLoop.SerializedFields(made.GetType()))
                        if (f.Name == field.Name) f.SetValue(made, Convert(field.Value, f.FieldType));
            }
            foreach (JObject child in (JArray)description["children"] ?? new JArray()) BuildPrefab(child).transform.SetParent(go.transform, false);
            return go;
        }

        static Type FindType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name);
                if (type != null) return type;
            }
            throw new TypeLoadException("No component type " + name);
        }

        /// <summary>Converts a JSON value to a field's type, through the type's implicit conversion where it has one.</summary>
        static object Convert(JToken value, Type type)
        {
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                if (m.Name == "op_Implicit" && m.ReturnType == type && m.GetParameters()[0].ParameterType.IsPrimitive)
                    return m.Invoke(null, new[] { value.ToObject(m.GetParameters()[0].ParameterType) });
            return value.ToObject(type);
        }
    }
}
