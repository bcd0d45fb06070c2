/*
 * Holds, as a constant string, the GUID that EnvDTE uses as the window kind for Solution Explorer;
 * the class is abstract and serves only to group it.
 */
using System.Diagnostics.CodeAnalysis;

namespace BlazorTemplateStudioBase
{
    [SuppressMessage("Microsoft.Maintainability", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Need static constructor")]
    [SuppressMessage("Microsoft.Maintainability", "CA1052:StaticHolderTypesShouldBeSealed", Justification = "Since it is constants, it should be accessed in other projects too")]
    internal abstract class EnvDTEConstants
    {
        public const string vsWindowKindSolutionExplorer = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}";
    }
}
