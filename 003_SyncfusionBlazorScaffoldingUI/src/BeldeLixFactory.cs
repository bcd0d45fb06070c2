namespace Syncfusion.Blazor.Scaffolding.UI
{
    using System;
    using System.ComponentModel.Composition;
    using Microsoft.AspNet.Scaffolding;

    /// <summary>
    /// Lists the scaffolder in Visual Studio's "Add New Scaffolded Item" (exported through MEF) and
    /// hands the host a <see cref="SyncfusionCodeGenerator"/> for the project it was started on.
    /// </summary>
    [Export(typeof(CodeGeneratorFactory))]
    public class BeldeLixFactory : CodeGeneratorFactory
    {
        /// <summary>
        /// The scaffolder's entry in the list; the generators are built with it.
        /// </summary>
        public static CodeGeneratorInformation _info = new CodeGeneratorInformation(
            "Syncfusion Blazor UI Scaffolder",
            "Adds a Razor page with a Syncfusion Blazor control, and the service or controller for its model.",
            "Syncfusion",
            new Version(1, 0),
            "SyncfusionBlazorScaffolder");

        public BeldeLixFactory()
            : base(_info)
        {
        }

        public override CodeGenerator CreateInstance(CodeGenerationContext context)
        {
            return new SyncfusionCodeGenerator(context, this.Information);
        }
    }
}
