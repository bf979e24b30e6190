// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable).
// Not a Java VM: each Java call is logged, and the runnable handed to runOnUiThread is run.
using System.Linq;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable ();

	public class AndroidJavaObject
	{
		protected string className;

		protected AndroidJavaObject () { }

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
			Debug.Log ("[Android] new " + className + "(" + Args (args) + ")");
		}

		protected static string Args (object[] args) { return string.Join (", ", args.Select (a => "" + a)); }

		public void Call (string methodName, params object[] args)
		{
			Debug.Log ("[Android] " + className + "." + methodName + "(" + Args (args) + ")");
			if (methodName == "runOnUiThread") ((AndroidJavaRunnable)args[0]) ();
		}

		public T GetStatic<T> (string fieldName)
		{
			Debug.Log ("[Android] " + className + "." + fieldName);
			return typeof (T) == typeof (AndroidJavaObject) ? (T)(object)new AndroidJavaObject { className = className + "." + fieldName } : default (T);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			Debug.Log ("[Android] " + className + "." + methodName + "(" + Args (args) + ")");
			return typeof (T) == typeof (AndroidJavaObject) ? (T)(object)new AndroidJavaObject { className = "(" + className + "." + methodName + " result)" } : default (T);
		}

		public override string ToString () { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) { this.className = className; }
	}
}
