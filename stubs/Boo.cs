// Stand-in for the Boo runtime's RuntimeServices: the two helpers that the game's scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Joins a string with any value, as Boo's + does.</summary>
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        public static string op_Addition(string lhs, object rhs) => lhs + Convert.ToString(rhs, System.Globalization.CultureInfo.InvariantCulture);
        public static string op_Addition(object lhs, string rhs) => Convert.ToString(lhs, System.Globalization.CultureInfo.InvariantCulture) + rhs;

        /// <summary>Any boxed number, a float too, as an int.</summary>
        public static int UnboxInt32(object value) => ((IConvertible)value).ToInt32(null);
    }
}
