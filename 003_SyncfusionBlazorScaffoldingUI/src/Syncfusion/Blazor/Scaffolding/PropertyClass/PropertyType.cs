using System;
using Microsoft.CodeAnalysis;
using System.Collections.Generic;

namespace Syncfusion.Blazor.Scaffolding.PropertyClass
{
    /// <summary>
    /// It Store the details of the PropertyType.
    /// </summary>
    public class PropertyType
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the fullname.
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public ITypeSymbol Type { get; set; }

        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        public string[] Attributes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets a value indicating whether it is generic type or not.
        /// </summary>
        public bool IsGenericType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is primitive type or not.
        /// </summary>
        public bool IsPrimitiveType { get; set; }

        /// <summary>
        /// Gets or sets the type arguments.
        /// </summary>
        public IEnumerable<ITypeSymbol> TypeArguments { get; set; }

        /// <summary>
        /// Gets or sets the properties.
        /// </summary>
        public IEnumerable<PropertyAttribute> Properties { get; set; }
    }
}
