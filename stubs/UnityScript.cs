// Stand-in for the Unity engine: the two runtime helpers that scripts compiled from UnityScript call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;

		public static object Coerce(object value, Type toType) => value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		// Calls the target's public method of that name whose parameters take the arguments.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType) =>
			target.GetType().GetMethod(name, Array.ConvertAll(args, arg => arg.GetType())).Invoke(target, args);

		public static object GetProperty(object target, string name) => target.GetType().GetProperty(name).GetValue(target);
	}
}
