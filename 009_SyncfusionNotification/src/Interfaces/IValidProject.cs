/*
 * Contract for platform checkers that decide whether a Visual Studio project targets their
 * platform.
 */
namespace Syncfusion.Notification.Interfaces
{
    internal interface IValidProject
    {
        bool IsValidProjectType(EnvDTE.Project project);
    }
}
