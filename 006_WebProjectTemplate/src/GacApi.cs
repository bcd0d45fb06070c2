using System;
using System.Runtime.InteropServices;
using VSLangProj;
using System.Windows.Forms;
namespace WebProjectTemplate
{
    internal class GacApi
    {
        /// <summary>
        /// The native entry point is resolved from Syncfusion.dll on first call, not at load.
        /// </summary>
        [DllImport("Syncfusion.dll", EntryPoint = "CreateAssemblyCache")]
        internal static extern IntPtr CreateAssemblyCache(
                            out IAssemblyCache ppAsmCache,
                            Int32 reserved);
    }

    /// <summary>
    /// The Windows fusion assembly cache that CreateAssemblyCache hands back; no member of it is called.
    /// </summary>
    [ComImport, Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAssemblyCache
    {
    }
}
