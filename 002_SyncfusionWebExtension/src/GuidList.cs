#region

using System;

#endregion

namespace Syncfusion.Web.Extension
{
    /// <summary>
    /// Holds identifiers in two forms: string constants, which are compile-time values usable where
    /// C# demands constants, such as attribute arguments, and static readonly Guid fields, because
    /// a Guid cannot be const.
    /// </summary>
    static class GuidList
    {
        /// <summary>
        /// The two package strings, here and at guidSyncfusionPkg_EJ2String2, have no Guid field
        /// below.
        /// </summary>
        public const string guidSyncfusionPkg_EJ2String = "ad46d123-a7c0-40c2-b6aa-804c29179093";
        public const string guidSyncfusionCmdSetString = "183fd943-660d-4ebf-907c-3a42de571eb6";
        public const string guidASPNETMVCCmdSetString = "1FBEBDB4-47AB-4D0C-B92E-EADE2875D07C";
        public const string guidMOBILEMVCCmdSetString = "BF44E41A-E43B-467A-8A9C-B5BE4C3CF04D";
        public const string guidASPNETCmdSetString = "A8F0B6FB-5710-4989-BC0B-113053C73FF5";
        public const string guidASPNETCoreCmdSetString = "8804AEDE-415B-42AF-8C22-6849627C3B24";
        public const string guidSyncfusionCmdSetString2 = "3D36F35C-FB76-406E-8CE6-3CADA9A13833";
        public const string guidSyncfusionPkg_EJ2String2 = "00F0C66C-A0D8-41A7-A9F1-CB6E7E5C6C79";
        public const string guidWebsiteCmdSetstring = "85bc84dc-81a3-4eb1-92d8-f10144762f83";
        public const string guidSyncfusionCommonMenuPackageCmdSetString = "39b4037b-9fe9-4f29-b39e-73e3f80f2bbe";
        /// <summary>
        /// Each Guid field repeats the literal of its matching string constant instead of reusing
        /// it, so both must be edited together to keep naming the same identifier.
        /// </summary>
        public static readonly Guid guidSyncfusionCmdSet = new Guid("183fd943-660d-4ebf-907c-3a42de571eb6");
        public static readonly Guid guidASPNETMVCCmdSet = new Guid("1FBEBDB4-47AB-4D0C-B92E-EADE2875D07C");
        public static readonly Guid guidMOBILEMVCCmdSet = new Guid("BF44E41A-E43B-467A-8A9C-B5BE4C3CF04D");
        public static readonly Guid guidASPNETCmdSet = new Guid("A8F0B6FB-5710-4989-BC0B-113053C73FF5");
        public static readonly Guid guidASPNETCoreCmdSet = new Guid("8804AEDE-415B-42AF-8C22-6849627C3B24");
        public static readonly Guid guidSyncfusionCmdSet2 = new Guid("3D36F35C-FB76-406E-8CE6-3CADA9A13833");
        public static readonly Guid guidWebsiteCmdSet = new Guid("85bc84dc-81a3-4eb1-92d8-f10144762f83");
        /// <summary>
        /// These fields are parsed once during static initialization; mixed hex case is accepted.
        /// </summary>
        public static readonly Guid guidSyncfusionCommonMenuPackageCmdSet = new Guid("39b4037b-9fe9-4f29-b39e-73e3f80f2bbe");
    }
}
