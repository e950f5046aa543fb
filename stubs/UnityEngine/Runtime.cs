// Stand-in for the Boo runtime (Boo.Lang.Runtime) and the UnityScript runtime (UnityScript.Lang)
// that Unity ships beside its engine, with only the members the game's scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Boxed numbers are equal when their values are, whatever their types.</summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (IsNumber(lhs) && IsNumber(rhs))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return Equals(lhs, rhs);
        }

        private static bool IsNumber(object o)
        {
            TypeCode code = Convert.GetTypeCode(o);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>Drops the fraction.</summary>
        public static int parseInt(float value) { return (int)value; }
    }
}
