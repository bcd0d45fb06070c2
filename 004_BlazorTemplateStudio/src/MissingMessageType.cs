namespace BlazorTemplateStudio
{
    /// <summary>
    /// Maintains the MessageType for custome messagebox
    /// </summary>
    public enum MissingMessageType
    {       
        /// <summary>
        /// Values start at 1, so 0 means no message type.
        /// </summary>
        MissingNuGet = 1,
        MissingScript = 2,
        LicenseMessage = 3,
        NuGetConflict = 4
    }
}
