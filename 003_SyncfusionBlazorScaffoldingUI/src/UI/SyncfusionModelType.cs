using EnvDTE;
using System;
using System.Globalization;

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    /// <summary>
    /// Set the ModelType values
    /// </summary>
    public class SyncfusionModelType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncfusionModelType"/> class.
        /// </summary>
        /// <param name="codeType">Type of the unity code.</param>
        /// <exception cref="System.ArgumentNullException">codeType</exception>
        public SyncfusionModelType(CodeType codeType)
        {
            // Every name below is read from codeType, so a null argument is refused before any
            // field is set.
            if (codeType == null)
            {
                throw new ArgumentNullException("codeType");
            }

            // TypeName keeps the full name and ShortTypeName the bare name.
            this.CodeType = codeType;
            this.TypeName = codeType.FullName;
            this.ShortTypeName = codeType.Name;
            // The display name carries the namespace only when one exists, e.g. "Order
            // (Shop.Models)"; in the global namespace it is just "Order". InvariantCulture keeps
            // the format the same on every machine locale.
            this.DisplayName = codeType.Namespace == null || string.IsNullOrWhiteSpace(codeType.Namespace.FullName) ?
                                    codeType.Name :
                                    string.Format(CultureInfo.InvariantCulture, "{0} ({1})", codeType.Name, codeType.Namespace.FullName);
        }

        /// <summary>
        /// Gets or sets the type of the code.
        /// </summary>
        /// <value>
        /// The type of the code.
        /// </value>
        public CodeType CodeType { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the name of the type.
        /// </summary>
        /// <value>
        /// The name of the type.
        /// </value>
        public string TypeName { get; set; }

        /// <summary>
        /// Gets or sets the short name of the type.
        /// </summary>
        /// <value>
        /// The short name of the type.
        /// </value>
        public string ShortTypeName { get; set; }
    }
}
