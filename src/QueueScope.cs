// Stand-in, not the real thing: the program's hidden string and number tables (resources "UpDate$" and
// "UpDate%", read by FunctionFactory and RegistrySettings) are not decoded here, by the owner's rule.
// So FunctionFactory and RegistrySettings cannot load, and InputBox and cls_fonts stop at them.
using System;
using System.IO;

namespace UpDate
{
    sealed class QueueScope
    {
        internal static byte[] Load(long key, Stream stream)
        {
            throw new NotSupportedException("The hidden resource tables are not decoded in this build.");
        }
    }
}
