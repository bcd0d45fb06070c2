namespace BlazorTemplateStudio
{
    /// <summary>
    /// Maintains the MessageType for custome messagebox
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no message.
        /// </summary>
        Backup = 1,
        RemoveLocalResources = 2,
        UninstallSyncfusionBower = 3,
        LocalResource_SyncfusionBower = 4,
        SyncfusionBowerInstallWithoutInternet = 5,
        /// <summary>
        /// Explicit values keep stored or compared numbers stable if members are reordered.
        /// </summary>
        RemoveLocalResources_ASPNETCore = 6,
    }
}
