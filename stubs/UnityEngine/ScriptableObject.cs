// Stand-in for the Unity engine: ScriptableObject, the base of data assets (BundleSO, BundleListSO).
namespace UnityEngine
{
	public class ScriptableObject : Object { }
}
