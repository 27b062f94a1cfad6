using UnityEngine;

/// <summary>
/// Base of a component that exists once: Instance finds it in the scene, or makes an object for
/// it. Keeping it across scenes is left to the subclass (DontDestroyOnLoad in its Awake).
/// </summary>
public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T instance = null;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(T)) as T;
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}

	protected virtual void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
