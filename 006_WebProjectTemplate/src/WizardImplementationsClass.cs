/*
 * Declares the enumerations the web project wizard uses to name its choices: the language to
 * convert to, where assets come from, which prompt or missing-item message to show, the target
 * framework and the target platform.
 */
using System.Windows;
using log4net.Config;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TemplateWizard;
using Syncfusion.VSExtension.Logger;
using EnvDTE;
using WebProjectTemplate.View;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Window = System.Windows.Window;
using System.Linq;
using WebProjectWizardBase;

namespace WebProjectTemplate
{
    public enum ConvertLangauage
    {
        CSharp,
        VB
    }

    /// <summary>
    /// Assets from file source
    /// </summary>
    public enum AssetsFrom
    {
        NPM,
        CDN,
        NuGet,
        InstalledLocation
    }

    /// <summary>
    /// Holds the MessageType
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Values start at 1, so default(MessageType), which is 0, matches no named member.
        /// </summary>
        Backup = 1,
        RemoveLocalResources = 2,
        UninstallSyncfusionBower = 3,
        LocalResource_SyncfusionBower = 4,
        SyncfusionBowerInstallWithoutInternet = 5,
        RemoveLocalResources_ASPNETCore = 6
    }

    /// <summary>
    /// Value types of the MessageBox SHOW methods
    /// </summary>
    public enum MissingMessageType
    {
        /// <summary>
        /// Numbering starts at 1 here too, so an unset value of 0 names no message.
        /// </summary>
        MissingNuGet = 1,
        MissingScript = 2,
        LicenseMessage = 3,
        NuGetConflict = 4
    }

    /// <summary>
    /// Target framework versions
    /// </summary>
    public enum TargetFramework
    {
        /// <summary>
        /// Members follow version order, so comparing values orders frameworks; net35 is 1, below
        /// net46 at 5.
        /// </summary>
        net30,
        net35,
        net40,
        net45,
        net451,
        net46
    }

    /// <summary>
    /// Target platforms
    /// </summary>
    public enum TargetPlatform
    {
        MVC,
        ASPNETCORE,
        Blazor,
        Angular,
        React,
        JavaScript,
        /// <summary>
        /// None is last with value 6, so a default TargetPlatform is MVC, not None.
        /// </summary>
        None
    }
}
