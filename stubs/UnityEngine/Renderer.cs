// Stand-in for the Unity engine: Renderer, MeshRenderer, SkinnedMeshRenderer and Material. Nothing
// is drawn; a material keeps the shader properties set on it, and a renderer hands out its own copy
// of a shared material the first time `material` is read, as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A shader's property values by name: floats, colors, vectors and textures (with their
	/// offset and scale). A property never set reads as zero (clear for a color).</summary>
	public class Material : Object
	{
		const string MainColor = "_Color";
		const string MainTex = "_MainTex";

		[Serializable]
		sealed class Value
		{
			public string name;
			public Vector4 value;
		}

		[Serializable]
		sealed class TextureValue
		{
			public string name;
			public Texture texture;
			public Vector2 offset;
			public Vector2 scale = Vector2.one;
		}

		List<Value> values = new List<Value>();
		List<TextureValue> textures = new List<TextureValue>();
		int renderQueueValue = 2000;

		/// <summary>The renderer that made this copy (see Renderer.material).</summary>
		[NonSerialized] internal Renderer instanceOwner;

		/// <summary>For the host: a material with a white _Color, like Unity's default one (Unity makes
		/// materials from shaders and assets, which do not exist here).</summary>
		public Material()
		{
			name = "Default-Diffuse";
			SetColor(MainColor, Color.white);
		}

		internal Material(Material source)
		{
			name = source.name;
			foreach (Value v in source.values)
				values.Add(new Value { name = v.name, value = v.value });
			foreach (TextureValue t in source.textures)
				textures.Add(new TextureValue { name = t.name, texture = t.texture, offset = t.offset, scale = t.scale });
			renderQueueValue = source.renderQueueValue;
		}

		public Color color
		{
			get { return GetColor(MainColor); }
			set { SetColor(MainColor, value); }
		}

		public Texture mainTexture
		{
			get { return Tex(MainTex).texture; }
			set { Tex(MainTex).texture = value; }
		}

		public Vector2 mainTextureOffset
		{
			get { return Tex(MainTex).offset; }
			set { Tex(MainTex).offset = value; }
		}

		public Vector2 mainTextureScale
		{
			get { return Tex(MainTex).scale; }
			set { Tex(MainTex).scale = value; }
		}

		/// <summary>Drawing order (2000 is Unity's default, geometry).</summary>
		public int renderQueue
		{
			get { return renderQueueValue; }
			set { renderQueueValue = value; }
		}

		public float GetFloat(string propertyName)
		{
			return Get(propertyName).x;
		}

		public void SetFloat(string propertyName, float value)
		{
			Set(propertyName, new Vector4(value, 0f, 0f, 0f));
		}

		public Color GetColor(string propertyName)
		{
			Vector4 v = Get(propertyName);
			return new Color(v.x, v.y, v.z, v.w);
		}

		public void SetColor(string propertyName, Color color)
		{
			Set(propertyName, new Vector4(color.r, color.g, color.b, color.a));
		}

		public void SetVector(string propertyName, Vector4 vector)
		{
			Set(propertyName, vector);
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			Tex(propertyName).offset = offset;
		}

		Vector4 Get(string propertyName)
		{
			foreach (Value v in values)
				if (v.name == propertyName) return v.value;
			return Vector4.zero;
		}

		void Set(string propertyName, Vector4 value)
		{
			foreach (Value v in values)
			{
				if (v.name != propertyName) continue;
				v.value = value;
				return;
			}
			values.Add(new Value { name = propertyName, value = value });
		}

		TextureValue Tex(string propertyName)
		{
			foreach (TextureValue t in textures)
				if (t.name == propertyName) return t;
			TextureValue added = new TextureValue { name = propertyName };
			textures.Add(added);
			return added;
		}
	}

	/// <summary>
	/// Holds the materials of the mesh it draws (a new renderer has one, Unity's default material,
	/// standing for the mesh's material in the asset). Reading `material` or `materials` gives this
	/// renderer its own copies ("name (Instance)") the first time, so that changing them leaves other
	/// renderers sharing the material alone; assigning stores the given materials as they are.
	/// </summary>
	public class Renderer : Component
	{
		static Material defaultMaterial;

		Material[] materialList;
		bool enabledValue = true;

		public Renderer()
		{
			if (defaultMaterial == null) defaultMaterial = new Material();
			materialList = new[] { defaultMaterial };
		}

		/// <summary>Whether it draws; Renderer has its own flag in Unity 4 (it is not a Behaviour).</summary>
		public bool enabled
		{
			get { return enabledValue; }
			set { enabledValue = value; }
		}

		public Material material
		{
			get
			{
				if (materialList.Length == 0) return null;
				return Own(0);
			}
			set
			{
				if (materialList.Length == 0) materialList = new Material[1];
				materialList[0] = value;
			}
		}

		public Material[] materials
		{
			get
			{
				for (int i = 0; i < materialList.Length; i++) Own(i);
				return (Material[])materialList.Clone();
			}
			set
			{
				materialList = value == null ? new Material[0] : (Material[])value.Clone();
			}
		}

		Material Own(int index)
		{
			Material m = materialList[index];
			if (m == null || m.instanceOwner == this) return m;
			Material copy = new Material(m) { instanceOwner = this };
			copy.name = m.name.EndsWith(" (Instance)") ? m.name : m.name + " (Instance)";
			materialList[index] = copy;
			return copy;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }
}
