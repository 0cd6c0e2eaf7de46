// A stand-in for the UnityScript runtime that Unity ships, not the runtime: only the namespaces
// the scripts import, as they call none of its members.
namespace Boo.Lang.Runtime
{
    /// <summary>
    /// Empty: C# can import a namespace from another assembly only when it holds a type, and six
    /// scripts import this one.
    /// </summary>
    public static class Imported { }
}

namespace UnityScript.Lang
{
    /// <summary>Empty, as Boo.Lang.Runtime.Imported: four scripts import this namespace.</summary>
    public static class Imported { }
}
