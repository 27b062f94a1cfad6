// Stand-in for the Unity engine: Collider, BoxCollider, CapsuleCollider, Rigidbody, Joint and
// HingeJoint. There is no physics world: these keep what is set on them, nothing moves by itself
// and no collision or trigger message is sent.
namespace UnityEngine
{
	public class Collider : Component
	{
		bool enabledValue = true;
		bool isTriggerValue;

		/// <summary>Collider has its own flag in Unity 4 (it is not a Behaviour).</summary>
		public bool enabled
		{
			get { return enabledValue; }
			set { enabledValue = value; }
		}

		public bool isTrigger
		{
			get { return isTriggerValue; }
			set { isTriggerValue = value; }
		}
	}

	public class BoxCollider : Collider
	{
		Vector3 centerValue = Vector3.zero;
		Vector3 sizeValue = Vector3.one;

		/// <summary>In the object's local space.</summary>
		public Vector3 center
		{
			get { return centerValue; }
			set { centerValue = value; }
		}

		public Vector3 size
		{
			get { return sizeValue; }
			set { sizeValue = value; }
		}
	}

	public class CapsuleCollider : Collider { }

	/// <summary>A body's settings and velocities. Its position is its object's world position.</summary>
	public class Rigidbody : Component
	{
		bool useGravityValue = true;
		bool isKinematicValue;
		Vector3 velocityValue;
		Vector3 angularVelocityValue;

		public bool useGravity
		{
			get { return useGravityValue; }
			set { useGravityValue = value; }
		}

		public bool isKinematic
		{
			get { return isKinematicValue; }
			set { isKinematicValue = value; }
		}

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Vector3 velocity
		{
			get { return velocityValue; }
			set { velocityValue = value; }
		}

		public Vector3 angularVelocity
		{
			get { return angularVelocityValue; }
			set { angularVelocityValue = value; }
		}
	}

	public class Joint : Component
	{
		Rigidbody connectedBodyValue;

		public Rigidbody connectedBody
		{
			get { return connectedBodyValue; }
			set { connectedBodyValue = value; }
		}
	}

	public class HingeJoint : Joint { }
}
