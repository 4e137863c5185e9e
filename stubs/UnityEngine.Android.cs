// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). The device's activity
// shows and hides its web view on each call and says so in the output.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		static bool webViewVisible;

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject();
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "showWebview" || methodName == "showFullScreenWebview")
				webViewVisible = true;
			else if (methodName == "hideWebview")
				webViewVisible = false;
			Engine.Log("Android activity: " + methodName + (args.Length > 0 ? " " + args[0] : "") + " (web view " + (webViewVisible ? "shown" : "hidden") + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
