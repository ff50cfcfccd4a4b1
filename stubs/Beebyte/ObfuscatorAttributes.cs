// Stand-in for the Beebyte Obfuscator attributes (an editor-time obfuscation tool that is not available here).
// They only mark code for the obfuscator, which does not run here, so they are empty markers.
using System;

namespace Beebyte.Obfuscator
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class SkipRenameAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class SkipAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class ObfuscateLiteralsAttribute : Attribute
    {
    }
}
