// Stand-in for the Unity engine: AndroidJavaObject and AndroidJavaClass, the bridge to Java on
// Android. This is not Android and there is no Java VM, so making one throws, as Unity does off the
// device; src makes one only on its `Application.platform == RuntimePlatform.Android` branch.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal AndroidJavaObject(string className)
		{
			throw NoJava(className);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			throw NoJava(methodName);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			throw NoJava(methodName);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			throw NoJava(fieldName);
		}

		static Exception NoJava(string what)
		{
			return new Exception("JNI: no Java VM on " + Application.platform + " (" + what + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
