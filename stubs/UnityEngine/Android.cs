// Stand-in for the engine's bridge to the Android device (not rebuilt): the display metrics come from
// the host's screen, and a static call on a Java class is printed with its arguments.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public T Get<T>(string fieldName)
		{
			return (T)fields[fieldName];
		}

		/// <summary>getWindowManager and getDefaultDisplay: the object they return.</summary>
		public T Call<T>(string methodName, params object[] args)
		{
			return (T)(object)new AndroidJavaObject(methodName);
		}

		/// <summary>getMetrics: fills android.util.DisplayMetrics from the screen.</summary>
		public void Call(string methodName, params object[] args)
		{
			Dictionary<string, object> metrics = ((AndroidJavaObject)args[0]).fields;
			metrics["widthPixels"] = Screen.width;
			metrics["heightPixels"] = Screen.height;
			metrics["densityDpi"] = (int)Screen.dpi;
			metrics["density"] = metrics["scaledDensity"] = Screen.dpi / 160;
			metrics["xdpi"] = metrics["ydpi"] = Screen.dpi;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		/// <summary>currentActivity: the game's activity.</summary>
		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}
