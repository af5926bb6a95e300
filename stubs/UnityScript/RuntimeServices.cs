// Replaces the Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices) that code compiled from UnityScript calls.
// The namespace Boo.Lang, which the scripts import, exists through Boo.Lang.Runtime.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>UnityScript's string + value: the value's text is appended; null appends nothing.</summary>
		public static string op_Addition(string lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}

		/// <summary>Converts value to toType (the scripts ask for a string when a value is not one): null and a value of that type stay as they are.</summary>
		public static object Coerce(object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}
	}
}
