// Stand-in for the Unity engine: GUIText (the game only declares a field of this type).
namespace UnityEngine
{
	public class GUIText : Behaviour { }
}
