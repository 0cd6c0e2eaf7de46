// A stand-in for the UnityScript runtime that Unity ships, not the runtime: the one member the
// scripts call, and the namespace they import.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>UnityScript's + where one side is a string: the text of both, joined.</summary>
        public static string op_Addition(object left, object right) =>
            Convert.ToString(left, CultureInfo.InvariantCulture) + Convert.ToString(right, CultureInfo.InvariantCulture);
    }
}

namespace UnityScript.Lang
{
    /// <summary>
    /// Empty: C# can import a namespace from another assembly only when it holds a type, and four
    /// scripts import this one.
    /// </summary>
    public static class Imported { }
}
