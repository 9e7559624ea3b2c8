// Stand-in for the Unity engine (not rebuilt): PlayerPrefs (a file in a save folder), Application, Resources, Social and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class PlayerPrefs
{
	public static string Folder = Path.Combine(Directory.GetCurrentDirectory(), "save");
	static Dictionary<string, object> data;
	static string loadedFrom;
	static string FilePath => Path.Combine(Folder, "PlayerPrefs.txt");

	internal static void Drop() { data = null; loadedFrom = null; }
	static Dictionary<string, object> D
	{
		get
		{
			if (data != null && loadedFrom == Folder) return data;
			data = new Dictionary<string, object>(); loadedFrom = Folder;
			if (File.Exists(FilePath))
				foreach (var line in File.ReadAllLines(FilePath))
				{
					var p = line.Split(' ');
					if (p.Length != 3) continue;
					string k = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
					data[k] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
				}
			return data;
		}
	}
	static void Set(string key, object value) { D[key] = value; Save(); }

	public static void SetInt(string key, int value) => Set(key, value);
	public static void SetFloat(string key, float value) => Set(key, value);
	public static void SetString(string key, string value) => Set(key, value ?? "");
	public static int GetInt(string key, int defaultValue = 0) => D.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
	public static float GetFloat(string key, float defaultValue = 0) => D.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
	public static string GetString(string key, string defaultValue = "") => D.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
	public static void Save()
	{
		Directory.CreateDirectory(Folder);
		File.WriteAllLines(FilePath, D.Select(kv => (kv.Value is int ? "i " : kv.Value is float ? "f " : "s ")
			+ Uri.EscapeDataString(kv.Key) + " " + Uri.EscapeDataString(kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
	}
}

public enum RuntimePlatform
{
	WindowsEditor = 7, IPhonePlayer = 8, Android = 11
}

public static class Application
{
	public static int loadedLevel { get; internal set; }
	/// <summary>
	/// Always Android in this stub, while Unity reports the platform the player actually runs on.
	/// </summary>
	public static RuntimePlatform platform => RuntimePlatform.Android;
	/// <summary>
	/// Only records the index and broadcasts OnLevelWasLoaded, unlike Unity, which also loads the
	/// scene at that build index.
	/// </summary>
	public static void LoadLevel(int index) { loadedLevel = index; Engine.Broadcast("OnLevelWasLoaded", index); }
}

public static class Resources
{
	internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
	public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
	/// <summary>
	/// Makes an object named after the last path segment instead of loading an asset, unlike Unity,
	/// which returns null when nothing is at the path.
	/// </summary>
	public static Object Load(string path, Type type)
	{
		if (cache.TryGetValue((path, type), out var o) && o) return o;
		string name = path.Substring(path.LastIndexOf('/') + 1);
		if (type == typeof(GameObject)) o = Engine.NewPrefab(name);
		else if (typeof(Component).IsAssignableFrom(type)) o = Engine.NewPrefab(name).AddComponent(type);
		else { o = (Object)Activator.CreateInstance(type, true); o.name = name; }
		return cache[(path, type)] = o;
	}
}

// No sign-in service here: the local user stays signed out and every report fails.
public static class Social
{
	public class LocalUser { public bool authenticated => false; }
	public class Platform { public LocalUser localUser { get; } = new LocalUser(); }
	public static Platform Active { get; } = new Platform();
	public static void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(false);
}

[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
