// Stand-in for the Unity engine (not rebuilt): the renderer's side (Camera, Material, Shader, Texture, Renderer, ParticleSystem); nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Camera : Behaviour
{
	// The first enabled camera tagged MainCamera on an active object.
	public static Camera main => Engine.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
		.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	/// <summary>
	/// Both conversions return the point unchanged in this stub; Unity maps it through the camera's
	/// view and projection.
	/// </summary>
	public Vector3 WorldToViewportPoint(Vector3 p) => p;
	public Vector3 ViewportToWorldPoint(Vector3 p) => p;
}

public class Shader : Object
{
	static readonly Dictionary<string, int> ids = new Dictionary<string, int> { ["_MainTex"] = 0, ["_Color"] = 1 };
	Shader() { }
	static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
	/// <summary>
	/// Any name gives a shader, made on first request, unlike Unity, which returns null when no
	/// shader has that name.
	/// </summary>
	public static Shader Find(string name) => found.TryGetValue(name, out var s) ? s : found[name] = new Shader { name = name };
	public static int PropertyToID(string name)
	{
		if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count;
		return id;
	}
}

public class Texture : Object { }

public class Material : Object
{
	public Shader shader;
	Dictionary<int, Texture> textures = new Dictionary<int, Texture>();
	Dictionary<int, Vector2> offsets = new Dictionary<int, Vector2>();
	Dictionary<int, Color> colors = new Dictionary<int, Color>();

	Material() { }
	public Material(Shader shader) { this.shader = shader; }
	public Material(Material source)
	{
		name = source.name; shader = source.shader;
		textures = new Dictionary<int, Texture>(source.textures); offsets = new Dictionary<int, Vector2>(source.offsets);
		colors = new Dictionary<int, Color>(source.colors);
	}
	internal override void OnCloned()
	{
		textures = new Dictionary<int, Texture>(textures); offsets = new Dictionary<int, Vector2>(offsets);
		colors = new Dictionary<int, Color>(colors);
	}

	public Color color { get => GetColor(1); set => SetColor(1, value); }
	public Texture mainTexture { get => GetTexture(0); set => SetTexture(0, value); }
	public void SetTexture(int id, Texture t) => textures[id] = t;
	public Texture GetTexture(int id) => textures.TryGetValue(id, out var t) ? t : null;
	public void SetTextureOffset(string name, Vector2 o) => offsets[Shader.PropertyToID(name)] = o;
	public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(Shader.PropertyToID(name), out var o) ? o : Vector2.zero;
	public void SetColor(int id, Color c) => colors[id] = c;
	public Color GetColor(int id) => colors.TryGetValue(id, out var c) ? c : Color.white;
}

public class Renderer : Component
{
	Material[] mats = new Material[1];
	bool[] own = new bool[1];
	public bool enabled = true;
	internal override void OnCloned() { mats = (Material[])mats.Clone(); own = new bool[mats.Length]; }

	static Material Instance(Material m) => m == null ? null : new Material(m) { name = m.name + " (Instance)" };
	public Material sharedMaterial
	{
		get => mats.Length > 0 ? mats[0] : null;
		set { if (mats.Length == 0) sharedMaterials = new Material[1]; mats[0] = value; own[0] = false; }
	}
	// The first read makes this renderer's own copy, as Unity does; a material set here is the renderer's own.
	public Material material
	{
		get { if (mats.Length == 0) return null; if (!own[0]) { mats[0] = Instance(mats[0]); own[0] = true; } return mats[0]; }
		set { sharedMaterial = value; own[0] = true; }
	}
	/// <summary>
	/// Set-only here; in Unity sharedMaterials can also be read.
	/// </summary>
	public Material[] sharedMaterials
	{
		set { mats = (Material[])value.Clone(); own = new bool[mats.Length]; }
	}
	public Material[] materials
	{
		get
		{
			for (int i = 0; i < mats.Length; i++) if (!own[i]) { mats[i] = Instance(mats[i]); own[i] = true; }
			return (Material[])mats.Clone();
		}
		set { mats = (Material[])value.Clone(); own = Enumerable.Repeat(true, mats.Length).ToArray(); }
	}
}
public class MeshRenderer : Renderer { }

public class ParticleSystem : Component { }
