// Plain stand-in for the Unity engine: Resources, textures, sprites, materials and renderers.
// The game's art is missing here, so Resources hands out a blank Texture or Sprite named after
// the path it was asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material m_Material;

		// The renderer's own Material, as Renderer.material gives in Unity.
		public Material material
		{
			get
			{
				if (m_Material == null)
				{
					m_Material = new Material { name = name + " (Instance)" };
				}
				return m_Material;
			}
			set { m_Material = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load<Texture>(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			string s_Key = typeof(T).Name + ":" + path;
			Object asset;
			if (!s_Loaded.TryGetValue(s_Key, out asset))
			{
				asset = (T)Activator.CreateInstance(typeof(T));
				asset.name = path;
				s_Loaded[s_Key] = asset;
			}
			return (T)asset;
		}
	}
}
