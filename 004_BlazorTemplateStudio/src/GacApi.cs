using System;
using System.Runtime.InteropServices;

namespace BlazorTemplateStudio
{
    class GacApi
    {
        /// <summary>
        /// The created cache comes back through the out parameter.
        /// </summary>
        [DllImport("Syncfusion.dll" , EntryPoint = "CreateAssemblyCache")]
        internal static extern IntPtr CreateAssemblyCache(out IAssemblyCache ppAsmCache, int reserved);

    }

    /// <summary>
    /// The Windows fusion assembly cache that CreateAssemblyCache hands back; no member of it is called.
    /// </summary>
    [ComImport, Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAssemblyCache
    {
    }
}
