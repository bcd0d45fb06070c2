using EnvDTE;
using System;
using System.Globalization;

namespace InsertBlazorCode
{
    /// <summary>
    /// This class is Model class object
    /// </summary>

    public class SyncfusionModelType
    {
        /// <summary>
        /// Read Models 
        /// </summary>
        /// <param name="codeType"></param>
        public SyncfusionModelType(CodeType codeType)
        {
            // Rejecting null here lets callers read CodeType without checking it.
            if (codeType == null)
            {
                throw new ArgumentNullException("codeType");
            }
            CodeType = codeType;
            TypeName = codeType.FullName;
            ShortTypeName = codeType.Name;
            // A class Customer in namespace Shop.Models shows as "Customer (Shop.Models)". Without
            // a namespace, or with a blank one, it shows as just "Customer".
            DisplayName = codeType.Namespace == null || String.IsNullOrWhiteSpace(codeType.Namespace.FullName) ?
                    codeType.Name :
                    String.Format(CultureInfo.InvariantCulture, "{0} ({1})", codeType.Name, codeType.Namespace.FullName);
        }
        /// <summary>
        /// This method returns Code type.
        /// </summary>
        public CodeType CodeType { get; set; }
        /// <summary>
        /// This method returns display name.
        /// </summary>
        public string DisplayName { get; set; }

        public string TypeName { get; set; }

        public string ShortTypeName { get; set; }

    }
}
