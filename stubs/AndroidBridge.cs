// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): there is no Java side
// here, so every call is printed (class, method, arguments) and does nothing else.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Print("new", args);
		}

		void Print(string method, object[] args)
		{
			Debug.Log("Android: " + className + " " + method + "(" + string.Join(", ", args) + ")");
		}

		public void Call(string methodName, params object[] args) { Print(methodName, args); }

		public void CallStatic(string methodName, params object[] args) { Print("static " + methodName, args); }

		public T GetStatic<T>(string fieldName)
		{
			Print("get " + fieldName, new object[0]);
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}

		public override string ToString() { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
