// Stand-ins for the device (Handheld) and for Unity's Android bridge, through which the main menu
// reaches the mail plugin com.oas.emailcompose.EmailActivity: each call is reported with its
// arguments, and nothing is sent.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal string name;

		public void Call(string methodName, params object[] args)
		{
			Engine.Report(name + "." + methodName + "(" + string.Join(",", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { name = className; }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)new AndroidJavaObject { name = name + "." + methodName + "()" };
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Report("Handheld.Vibrate"); }
	}
}
