// Stand-in for the Unity engine: Camera. Nothing renders; a camera keeps its field of view.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float fieldOfViewValue = 60f;

		/// <summary>Vertical, in degrees (60 by default, as in Unity).</summary>
		public float fieldOfView
		{
			get { return fieldOfViewValue; }
			set { fieldOfViewValue = value; }
		}

		/// <summary>The camera being rendered with, set only during rendering: never, here.</summary>
		public static Camera current { get { return null; } }

		/// <summary>The camera on the first active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g != null ? g.GetComponent<Camera>() : null;
			}
		}
	}
}
