/*
 * Declares COM interfaces, identified by their Guid attributes, through which callers can check,
 * install and uninstall NuGet packages in a Visual Studio project.
 */
using System;
using System.Runtime.InteropServices;
using NuGet;

namespace NuGet.VisualStudio
{
  /// <summary>
  /// ComImport methods bind by vtable slot in declaration order, so reordering or inserting members
  /// changes which method runs.
  /// </summary>
  [TypeIdentifier, Guid("B858E847-4920-4313-9D3B-176BB0D2F5C2")]
  [ComImport]
  public interface IVsPackageInstallerServices
  {
    bool IsPackageInstalled(EnvDTE.Project project, string id);

  } // IVsPackageInstallerServices

  [TypeIdentifier, Guid("4F3B122B-A53B-432C-8D85-0FAFB8BE4FF4")]
  [ComImport]
  public interface IVsPackageInstaller
  {
    void InstallPackage(string source, EnvDTE.Project project, string packageId, string version, bool ignoreDependencies);

    void InstallPackage(IPackageRepository repository, EnvDTE.Project project, string packageId, string version, bool ignoreDependencies, bool skipAssemblyReferences);

  } // IVsPackageInstaller

  [TypeIdentifier, Guid("AF63941E-6BA8-4FEC-9827-8E4D1113F231")]
  [ComImport]
  public interface IVsPackageUninstaller
  {
    void UninstallPackage(EnvDTE.Project project, string packageId, bool removeDependencies);

  } // IVsPackageUninstaller

} // NuGet.VisualStudio
