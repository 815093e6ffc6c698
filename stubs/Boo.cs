// Stand-in for Boo.Lang.Runtime, the runtime of the scripts converted from UnityScript (the
// Boo.Lang package is not served on NuGet): the two operators that those scripts call.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // UnityScript's + with a string operand: both joined as text.
        public static string op_Addition(object lhs, object rhs)
        {
            return Convert.ToString(lhs, CultureInfo.InvariantCulture) + Convert.ToString(rhs, CultureInfo.InvariantCulture);
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            return Equals(lhs, rhs);
        }
    }
}
