/*
 * Declares a native interop entry point that hands back an assembly cache interface object.
 */
using System;
using System.Runtime.InteropServices;
using VSLangProj;
using System.Windows.Forms;
using IAssemblyCache = BlazorTemplateStudio.IAssemblyCache;
namespace WebProjectTemplate
{
    internal class GacApi
    {
        /// <summary>
        /// The out parameter receives the cache interface from the native export, the reserved
        /// integer is passed through unchanged, and the IntPtr result is returned as is.
        /// </summary>
        [DllImport("Syncfusion.dll", EntryPoint = "CreateAssemblyCache")]
        internal static extern IntPtr CreateAssemblyCache(
                            out IAssemblyCache ppAsmCache,
                            Int32 reserved);
    }
}
