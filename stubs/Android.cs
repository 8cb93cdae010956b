// Stand-in for Unity's bridge to the Android activity, which is not here: each call on the Java
// side is logged, and exit_Activity ends the program as the activity's finish would.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string javaName;

		internal AndroidJavaObject(string javaName) { this.javaName = javaName; }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(javaName + "." + fieldName);
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("[android] " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "exit_Activity") Engine.Stopped = true;
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
