// Stand-in for the NGUI library: NGUITools (adding prefab instances under a parent, activity checks, destroying, layers, the global sound volume) and UIDrawCall.
using UnityEngine;

public static class NGUITools
{
	static float globalSoundVolume = 1f;

	/// <summary>The volume NGUI plays its UI sounds at; only kept here.</summary>
	public static float soundVolume
	{
		get { return globalSoundVolume; }
		set { globalSoundVolume = value; }
	}

	/// <summary>Instantiates the prefab under the parent with local position zero, no rotation, scale
	/// one and the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	public static bool GetActive(Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	/// <summary>Destroys at the end of the frame; a GameObject (or a Transform's GameObject) is
	/// taken out of its parent at once, so the parent's childCount drops now.</summary>
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (obj is Transform) go = ((Transform)obj).gameObject;
		if (go != null)
		{
			go.transform.parent = null;
			Object.Destroy(go);
		}
		else
		{
			Object.Destroy(obj);
		}
	}

	/// <summary>Destroys now (which also takes a GameObject out of its parent).</summary>
	public static void DestroyImmediate(Object obj)
	{
		if (obj == null) return;
		Object.DestroyImmediate(obj);
	}

	/// <summary>Puts the object and everything below it on the layer.</summary>
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform)
			SetLayer(child.gameObject, layer);
	}

	/// <summary>Puts everything below the transform (not the transform's own object) on the layer.</summary>
	public static void SetChildLayer(Transform t, int layer)
	{
		foreach (Transform child in t)
		{
			child.gameObject.layer = layer;
			SetChildLayer(child, layer);
		}
	}
}

public class UIDrawCall : MonoBehaviour
{
	/// <summary>NGUI frees its generated meshes here; nothing is drawn, so there is nothing to free.</summary>
	public static void ReleaseAll() { }
}
