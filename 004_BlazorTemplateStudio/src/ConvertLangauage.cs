/*
 * Declares two language choices: CSharp is zero and VB is one.
 */
namespace BlazorTemplateStudio
{
    public enum ConvertLangauage
    {
        CSharp,
        VB,
    }
}
