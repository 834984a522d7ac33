// Stand-in for Unity's bridge to the Android side (UnityEngine), which cannot run here: each call prints
// one line and returns the default of its type. The billing's "pay" answers in the next frame by
// SendMessage to the object "PayManager": payFalse (unpaid), unless a test approved payments.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        void Print(string method, object[] args) =>
            Debug.Log("[android] " + className + "." + method + (args == null ? "" : "(" + string.Join(", ", args.Select(a => a?.ToString())) + ")"));

        public void Call(string methodName, params object[] args) => Print(methodName, args);

        public T Call<T>(string methodName, params object[] args)
        {
            Print(methodName, args);
            return default;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Print(methodName, args);
            if (methodName != "pay") return;
            string answer = Host.paymentsApproved ? "paySuccess" : "payFalse";
            Host.nextFrame.Add(() => GameObject.Find("PayManager")?.SendMessage(answer, args[0].ToString()));
        }

        /// <summary>A static object field, such as UnityPlayer's currentActivity, is another such object.</summary>
        public T GetStatic<T>(string fieldName)
        {
            Print(fieldName, null);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
