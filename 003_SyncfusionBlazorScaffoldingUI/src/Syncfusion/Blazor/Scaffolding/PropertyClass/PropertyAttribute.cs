using System.Collections.Generic;
using Microsoft.CodeAnalysis;

namespace Syncfusion.Blazor.Scaffolding.PropertyClass
{
    /// <summary>
    /// Store the details of the attribute class.
    /// </summary>
    public class PropertyAttribute
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public ITypeSymbol Type { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets a value indicating whether it is Public or not.
        /// </summary>
        public bool IsPublic { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets a value indicating whether it is ReadOnly or not.
        /// </summary>
        public bool IsReadonly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets a value indicating whether it is array type or not.
        /// </summary>
        public bool IsArrayType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is nullable type or not.
        /// </summary>
        public bool IsNullableType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets a value indicating whether it is generic type or not.
        /// </summary>
        public bool IsGenericType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is primitive type or not.
        /// </summary>
        public bool IsPrimitiveType { get; set; }

        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        public IEnumerable<AttributeData> Attributes { get; set; }

        /// <summary>
        /// Gets or sets the type arguments.
        /// </summary>
        public IEnumerable<ITypeSymbol> TypeArguments { get; set; }

        /// <summary>
        /// Gets or sets the Type parameters.
        /// </summary>
        public IEnumerable<ITypeParameterSymbol> TypeParameters { get; set; }
    }
}
