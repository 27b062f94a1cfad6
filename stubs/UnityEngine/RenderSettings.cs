// Stand-in for the Unity engine: RenderSettings (the scene's fog switch) and Gizmos (editor
// drawing). Nothing is drawn here.
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static bool fog { get; set; }
	}

	public static class Gizmos
	{
		/// <summary>Draws in the editor's scene view only; there is none.</summary>
		public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
	}
}
