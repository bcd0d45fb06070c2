/*
 * Packs the Rich Text Editor choices held in RichTextEditorFeatureWindow's static fields into the
 * template's parameter dictionary, together with the view and controller names from
 * SelectModelWindow and the project's default namespace.
 */
using System.Collections.Generic;
using Microsoft.AspNet.Scaffolding;
using Microsoft.AspNet.Scaffolding.EntityFramework;
using Syncfusion.Blazor.Scaffolding;
using Syncfusion.Blazor.Scaffolding.PropertyClass;

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    class RichTextEditorScaffolder
    {
        public CodeGenerationContext Context { get; set; }
        RichTextEditorFeatureWindow richTextEditor = new RichTextEditorFeatureWindow();
        public static string headerDot;
        public static string bottomDot;


        public RichTextEditorScaffolder(CodeGenerationContext Context)
        {
            this.Context = Context;

        }
        /// <returns>
        /// Parameters to pass into the template text transformation
        /// </returns>
        public Dictionary<string, object> Parameters()
        {
            // Each dot is "." when its replacement text is non-empty and empty otherwise, so the
            // template gets a separator only when there is text to attach. For example, an empty
            // headerValue gives an empty headerDot.
            headerDot = ".";
            bottomDot = ".";

            if (RichTextEditorFeatureWindow.headerValue == string.Empty)
            {
                headerDot = string.Empty;
            }
            if (RichTextEditorFeatureWindow.bottomValue == string.Empty)
            {
                bottomDot = string.Empty;
            }
            return new Dictionary<string, object>()
            {
                { "MethodName", SelectModelWindow.viewName},
                { "ControllerName", SelectModelWindow.controllerName},
                { "NameSpace", Context.ActiveProject.GetDefaultNamespace()},
                { "headerDot", headerDot},
                { "bottomDot", bottomDot},
                { "selectedEditorType", RichTextEditorFeatureWindow.selectedEditorType},
                { "HeaderReplacement", RichTextEditorFeatureWindow.headerValue},
                { "BottomReplacement", RichTextEditorFeatureWindow.bottomValue},

            };

        }


    }
}
