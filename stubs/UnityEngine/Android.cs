// Stand-in for the engine (UnityEngine): AndroidJavaObject and AndroidJavaClass, the device's Java
// side; each call is printed to EngineHost.Out as "Android: <class>.<member>(<args>)".
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		internal AndroidJavaObject(string className)
		{
			this.className = className;
		}

		internal static void Print(string call) { EngineHost.Out.WriteLine("Android: " + call); }

		internal static string Args(object[] args)
		{
			if (args == null) return "";
			string[] parts = new string[args.Length];
			for (int i = 0; i < args.Length; i++)
				parts[i] = args[i] is string ? "\"" + args[i] + "\"" : args[i] == null ? "null" : args[i].ToString();
			return string.Join(", ", parts);
		}

		public void Call(string methodName, params object[] args)
		{
			Print(className + "." + methodName + "(" + Args(args) + ")");
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Print(className + "." + methodName + "(" + Args(args) + ")");
		}

		// An AndroidJavaObject named "<class>.<field>"; other types give their default.
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Print(className + "." + fieldName);
			if (typeof(FieldType) == typeof(AndroidJavaObject))
				return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(FieldType);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
