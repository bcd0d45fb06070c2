namespace BlazorTemplateStudio
{
    /// <summary>
    /// This class provides the list of project Guids.
    /// </summary>
    public class ProjectGUIDCollection
    {
        /// <summary>
        /// The ASP net MVC3 c sharp
        /// </summary>
        public const string ASP_NET_MVC3_CSharp = "{E53F8FEA-EAE0-44A6-8774-FFD645390401};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// The ASP net MVC3 vb.
        /// </summary>
        public const string ASP_NET_MVC3_VB = "{E53F8FEA-EAE0-44A6-8774-FFD645390401};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// The ej web care MVC s4 c sharp
        /// </summary>
        public const string ASP_NET_MVC4_CSharp = "{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// The ASP net MVC4 vb.
        /// </summary>
        public const string ASP_NET_MVC4_VB = "{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// The ej web care MVC s5 c sharp
        /// </summary>
        public const string ASP_NET_MVC5_CSharp = "{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// The ASP net MVC5 vb.
        /// </summary>
        public const string ASP_NET_MVC5_VB = "{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
        /// <summary>
        /// C# language project guid.
        /// </summary>
        public const string CSharpLanguage = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

        /// <summary>
        /// asp net C.
        /// </summary>
        public const string ASP_NET_CSharp = "{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// The ASP net vb
        /// </summary>
        public const string ASP_NET_VB = "{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// ASP.NET 5 project guid.
        /// </summary>
        public const string ASPNET5_VS15 = "{8BB2217D-0F2D-49D1-97BC-3654ED321F3B}";

        /// <summary>
        /// ASP.NET 5 project guid.
        /// </summary>
        public const string ASPNET5_VS17 = "{9A19103F-16F7-4668-BE54-9A1E7A4F7556}";

        /// <summary>
        /// Latest version of ASP.NET 5 project guid.
        /// </summary>
        public const string ASPNET5_VS17Latest = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
    }
}
