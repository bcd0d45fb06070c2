/*
 * Declares four named asset sources, valued zero through three by default.
 */
namespace BlazorTemplateStudio
{
    public enum AssetsFrom
    {
        NPM,
        CDN,
        NuGet,
        InstalledLocation
    }
}
