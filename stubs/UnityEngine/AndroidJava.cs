// Plain stand-in for the phone's Java side behind Unity's AndroidJavaClass/AndroidJavaObject:
// it prints each call it gets, with its arguments, and answers default values. It never pays.
using System;
using System.Linq;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		readonly string javaName;

		public AndroidJavaObject(string javaName) { this.javaName = javaName; }

		public void Call(string methodName, params object[] args) { print(methodName, args); }

		public T Call<T>(string methodName, params object[] args) {
			print(methodName, args);
			return default(T);
		}

		void print(string methodName, object[] args) {
			Debug.Log(string.Format("[java] {0}.{1}({2})", javaName, methodName, string.Join(", ", args.Select(a => a == null ? "null" : a.ToString()))));
		}

		// A static object field, such as the activity, is another object of the Java side.
		public T GetStatic<T>(string fieldName) {
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(javaName + "." + fieldName);
			return default(T);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
