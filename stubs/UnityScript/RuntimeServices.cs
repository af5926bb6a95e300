// Replaces the Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices) that code compiled from UnityScript calls.
// The namespace Boo.Lang, which the scripts import, exists through Boo.Lang.Runtime.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>UnityScript's string + value: the value's text is appended; null appends nothing.</summary>
		public static string op_Addition(string lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}

		/// <summary>Converts value to toType: null stays null, a value of that type stays as it is, a number or enum converts
		/// to another number type or enum (a whole-number target drops the fraction, as a cast does), else a conversion
		/// operator of either type is used. Anything else is returned unchanged, so the caller's cast fails.</summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			Type to = Nullable.GetUnderlyingType(toType) ?? toType;
			if (IsNumber(value.GetType()) && IsNumber(to))
			{
				Type target = to.IsEnum ? Enum.GetUnderlyingType(to) : to;
				if ((value is float || value is double || value is decimal) && target != typeof(float) && target != typeof(double) && target != typeof(decimal))
					value = Math.Truncate(Convert.ToDecimal(value));
				object n = Convert.ChangeType(value, target);
				return to.IsEnum ? Enum.ToObject(to, n) : n;
			}
			foreach (Type owner in new[] { value.GetType(), to })
				foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
					if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == to
						&& m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
						return m.Invoke(null, new[] { value });
			return value;
		}

		static bool IsNumber(Type t)
		{
			return t.IsEnum || t == typeof(decimal) || (t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr));
		}
	}
}
