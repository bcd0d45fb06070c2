namespace Syncfusion.Notification.ProjectGuid
{
    using System.Collections.Generic;

    /// <summary>
    /// This represents the project Guid list.
    /// </summary>
    public class ProjectGuidList
    {
        #region Public properties
        /// <summary>
        /// Represents the GUID for WPF CSharp
        /// </summary>
        public const string WpfCSharpGuid = "{60dc8134-eba5-43b8-bcc9-bb4bc16c2548};{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

        /// <summary>
        /// Represents the GUID for WPF Vb
        /// </summary>
        public const string WpfVbGuid = "{60dc8134-eba5-43b8-bcc9-bb4bc16c2548};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// Represents the GUID for WinForms CSharp
        /// </summary>
        public const string WindowsFormsCSharpGuid = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

        /// <summary>
        /// Represents the GUID for WinForms VB
        /// </summary>
        public const string WindowsFormsVbGuid = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// Represents the GUID for UWP 
        /// </summary>
        public const string uwpProjectTypeGuid = "A5A43C5B-DE2A-4C0C-9213-0A381AF9435A";

        /// <summary>
        /// Represents the GUID for Android
        /// </summary>
        public const string androidProjectTypeGuid = "EFBA0AD7-5A72-4C68-AF49-83D382785DCF";

        /// <summary>
        /// Represents the GUID for IOS
        /// </summary>
        public const string iosProjectTypeGuid = "FEACFBD2-3405-455C-9665-78FE426C6842";

        /// <summary>
        /// Represents the GUID for ASP.NET
        /// </summary>
        public const string _MVCprojectTypeGuid = "{F85E285D-A4E0-4152-9332-AB1D724D3325};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// Represents the GUID for ASP.NETMVC3 CSharp
        /// </summary>
        public const string ASP_NET_MVC3_CSharp = "{E53F8FEA-EAE0-44A6-8774-FFD645390401};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// Represents the GUID for ASP.NETMVC3 VB
        /// </summary>
        public const string ASP_NET_MVC3_VB = "{E53F8FEA-EAE0-44A6-8774-FFD645390401};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// Represents the GUID for ASP.NETMVC4 CSharp
        /// </summary>
        public const string ASP_NET_MVC4_CSharp = "{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// Represents the GUID for ASP.NETMVC4 VB
        /// </summary>
        public const string ASP_NET_MVC4_VB = "{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// Represents the GUID for ASP.NETMVC5 CSharp
        /// </summary>
        public const string ASP_NET_MVC5_CSharp = "{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// Represents the GUID for ASP.NETMVC5 VB
        /// </summary>
        public const string ASP_NET_MVC5_VB = "{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// Represents the GUID for C# Language
        /// </summary>
        public const string CSharpLanguage = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

        /// <summary>
        /// Represents the GUID for ASP.NETCSharp
        /// </summary>
        public const string ASP_NET_CSharp = "{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// Represents the GUID for ASP.NET VB
        /// </summary>
        public const string ASP_NET_VB = "{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// Represents the GUID for ASPNET5RC1License
        /// </summary>
        public const string ASPNET5_VS15 = "{8BB2217D-0F2D-49D1-97BC-3654ED321F3B}";

        /// <summary>
        /// Represents the GUID for ASPNET5License
        /// </summary>
        public const string ASPNET5_VS17 = "{9A19103F-16F7-4668-BE54-9A1E7A4F7556}";

        /// <summary>
        /// Represents the GUID for ASPNET5LicenseLatest
        /// </summary>
        public const string ASPNET5_VS17Latest = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

        #endregion

        #region Theme
        /// <summary>
        /// Represents the Themes.
        /// </summary>
        private readonly IDictionary<string, string> Themes = new Dictionary<string, string>
            {
                 { "de3dbbcd-f642-433c-8353-8f1df4370aba", "Light" },
                 { "1ded0138-47ce-435e-84ef-9ec1f439b749", "Dark" },
                 { "a4d6a176-b948-4b29-8c66-53c97a1ed7d0", "Blue" }
            };
        #endregion
    }
}
