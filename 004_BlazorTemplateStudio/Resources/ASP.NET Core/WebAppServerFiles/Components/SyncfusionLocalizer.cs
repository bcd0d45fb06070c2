/*
 * Gives Syncfusion components their texts by looking each key up through the project's SfResources
 * resource manager; a missing key yields null from GetString.
 */
using System.Resources;
using Syncfusion.Blazor;

namespace $safeprojectname$.Components
{
    /// <summary>
    /// Gives the Syncfusion components their texts from Resources\SfResources.resx.
    /// </summary>
    public class SyncfusionLocalizer : ISyncfusionStringLocalizer
    {
        public string GetText(string key)
        {
            return this.ResourceManager.GetString(key);
        }

        public ResourceManager ResourceManager
        {
            get
            {
                return $safeprojectname$.Resources.SfResources.ResourceManager;
            }
        }
    }
}
