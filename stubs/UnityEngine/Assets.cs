// Stand-in for the Unity engine: Resources (levels, prefab placeholders, blank art) and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Material() { }
		public Material(Shader shader) { name = shader == null ? "" : shader.name; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
	}

	/// <summary>
	/// Reads Resources/ beside the program: .xml and .txt as TextAsset, .prefab as a GameObject,
	/// anything else as blank art named after its file. A missing path gives null.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, null); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object[] LoadAll(string folder)
		{
			string dir = Path.Combine(Root, folder);
			if (!Directory.Exists(dir)) return new Object[0];
			List<string> files = new List<string>(Directory.GetFiles(dir));
			files.Sort(StringComparer.Ordinal);
			List<Object> all = new List<Object>();
			foreach (string f in files) all.Add(Load(folder + "/" + Path.GetFileNameWithoutExtension(f)));
			return all.ToArray();
		}

		static Object Load(string path, Type type)
		{
			string key = path + "|" + type;
			Object found;
			if (loaded.TryGetValue(key, out found)) return found;
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			string file = null;
			if (Directory.Exists(dir))
				foreach (string f in Directory.GetFiles(dir, name + ".*"))
					if (Path.GetFileNameWithoutExtension(f) == name) file = f;
			if (file == null) return null;
			string ext = Path.GetExtension(file);
			if (ext == ".xml" || ext == ".txt") found = new TextAsset { text = File.ReadAllText(file) };
			else if (ext == ".prefab") found = Prefab(XElement.Load(file));
			else found = (Object)Activator.CreateInstance(type == null || type == typeof(Object) ? typeof(Texture2D) : type);
			if (type != null && !type.IsInstanceOfType(found)) return null;
			if (!(found is GameObject)) found.name = name;
			loaded[key] = found;
			return found;
		}

		/// <summary>
		/// A prefab placeholder: an object element with name and tag, component elements whose
		/// attributes set public members, and child object elements.
		/// </summary>
		static GameObject Prefab(XElement root)
		{
			bool wasLoading = Engine.loadingAsset;
			Engine.loadingAsset = true;
			try {
				return Build(root, null);
			} finally {
				Engine.loadingAsset = wasLoading;
			}
		}

		static GameObject Build(XElement e, Transform parent)
		{
			GameObject go = new GameObject((string)e.Attribute("name") ?? "GameObject");
			go.tag = (string)e.Attribute("tag") ?? "Untagged";
			go.SetActiveQuiet((string)e.Attribute("active") != "false");
			if (parent != null) go.transform.parent = parent;
			if (e.Attribute("position") != null) go.transform.localPosition = (Vector3)Parse((string)e.Attribute("position"), typeof(Vector3));
			foreach (XElement c in e.Elements("component")) {
				Component comp = go.AddComponent((string)c.Attribute("type"));
				foreach (XAttribute a in c.Attributes())
					if (a.Name != "type") Set(comp, a.Name.LocalName, a.Value);
			}
			foreach (XElement child in e.Elements("object")) Build(child, go.transform);
			return go;
		}

		static void Set(Component c, string member, string value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			FieldInfo f = c.GetType().GetField(member, flags);
			if (f != null) { f.SetValue(c, Parse(value, f.FieldType)); return; }
			PropertyInfo p = c.GetType().GetProperty(member, flags);
			p.SetValue(c, Parse(value, p.PropertyType));
		}

		static object Parse(string value, Type type)
		{
			if (type == typeof(Vector3)) {
				string[] v = value.Split(' ');
				return new Vector3(Num(v[0]), Num(v[1]), Num(v[2]));
			}
			if (typeof(Object).IsAssignableFrom(type)) return Load(value, type);
			if (type.IsEnum) return Enum.Parse(type, value);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	}

	/// <summary>Kept in prefs.xml in Application.persistentDataPath, written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string File { get { return Path.Combine(Application.persistentDataPath, "prefs.xml"); } }

		internal static void Reload() { values = null; }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (System.IO.File.Exists(File))
					foreach (XElement e in XElement.Load(File).Elements("pref"))
						values[(string)e.Attribute("key")] = (string)e.Attribute("type") == "int" ? (object)XmlConvert.ToInt32(e.Value) : e.Value;
				return values;
			}
		}

		static void Save()
		{
			XElement root = new XElement("prefs");
			foreach (KeyValuePair<string, object> kv in Values)
				root.Add(new XElement("pref", new XAttribute("key", kv.Key), new XAttribute("type", kv.Value is int ? "int" : "string"), kv.Value.ToString()));
			root.Save(File);
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void SetString(string key, string value) { Values[key] = value; Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}
}
