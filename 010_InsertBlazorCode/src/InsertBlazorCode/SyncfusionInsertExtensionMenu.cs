using System;

namespace InsertBlazorCode
{
    /// <summary>
    /// Contains commandset Guid and command id to register our custom context menu 
    /// </summary>
    internal sealed class SyncfusionInsertExtensionMenu
    {
        /// <summary>
        /// Command ID.
        /// </summary>
        public const int CommandId = 0x0100;

        /// <summary>
        /// Command ID of switch dll syncfusion files menu command.
        /// </summary>
        public const int SyncfusionMenuCommandId = 0x1913;

        /// <summary>
        /// Command menu group (command set GUID).
        /// </summary>
        public static readonly Guid CommandSet = new Guid("78F03954-2FB8-4087-8CE7-59D71710B3BB");

        /// <summary>
        /// Command menu groups for syncfusion menu commands (command set GUID).
        /// </summary>
        public static readonly Guid SyncfusionMenuCommandSet = new Guid("39b4037b-9fe9-4f29-b39e-73e3f80f2bbe");
    }
}
