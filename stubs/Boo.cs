// Stand-in for the Boo runtime helpers that the scripts converted from UnityScript call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Numbers compare by value whatever their boxed type; anything else by Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null)
				return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		// Unboxing null fails.
		public static int UnboxInt32(object value)
		{
			return ((IConvertible)value).ToInt32(null);
		}

		static bool IsNumber(object value)
		{
			TypeCode code = Type.GetTypeCode(value.GetType());
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
	}
}
