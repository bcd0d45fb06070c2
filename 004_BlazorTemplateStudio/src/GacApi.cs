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
}
