/*
 * One theory writes a project folder with a .csproj and marker files and runs one of nine platform
 * checkers on an EnvDTE.Project built by a RealProxy over the folder. A second test has
 * SolutionChecker.Activate advise the proxied IVsSolution, takes the sink it passed, and calls its
 * event methods in order to check that the checker raises its own events. Both tests rest on Fake,
 * which answers getters from a dictionary and int-returning calls with 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Microsoft.VisualStudio.Shell.Interop;
using Syncfusion.Notification.PlatformChecker;
using Syncfusion.Notification.SolutionEvent;
using Xunit;

namespace Extensions.Tests
{
    public class Part009Tests
    {
        /// <summary>
        /// The properties column is placed inside the PropertyGroup by string.Format. Rows that
        /// need items close and reopen the group, as in
        /// "&lt;/PropertyGroup&gt;&lt;ItemGroup&gt;…&lt;/ItemGroup&gt;&lt;PropertyGroup&gt;", so
        /// the XML stays well formed.
        /// </summary>
        private const string Sdk = "<Project Sdk=\"Microsoft.NET.Sdk\"><PropertyGroup>{0}</PropertyGroup></Project>";
        /// <summary>
        /// Used whenever the project is named "web"; that row's properties column is then ignored.
        /// </summary>
        private const string SdkWeb = "<Project Sdk=\"Microsoft.NET.Sdk.Web\"><PropertyGroup><TargetFramework>net8.0</TargetFramework></PropertyGroup></Project>";
        /// <summary>
        /// Passed as the project's Kind in rows that need it.
        /// </summary>
        private const string CSharp = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

        // Each checker's rule on a project folder written here. Files are named as the checkers
        // build their paths (project folder + @"\Sub\File"); a name ending in "\" is a folder.
        [Theory]
        [InlineData("WPF", "App", "<UseWPF>true</UseWPF>", "", "", true)]
        [InlineData("WPF", "App", "", "{60dc8134-eba5-43b8-bcc9-bb4bc16c2548};" + CSharp, "", true)]
        [InlineData("WPF", "App", "", CSharp, "", false)]
        [InlineData("Maui", "App", "", "", @"\Platforms\", true)]
        [InlineData("Maui", "App", "<UseMaui>true</UseMaui>", "", "", true)]
        [InlineData("Maui", "App", "<UseMaui>true</UseMaui><TargetFramework>net5.0</TargetFramework>", "", "", false)]
        [InlineData("UWP", "App", "<ProjectTypeGuids>{A5A43C5B-DE2A-4C0C-9213-0A381AF9435A}</ProjectTypeGuids>", "", "", true)]
        [InlineData("UWP", "App", "<ProjectTypeGuids>{A5A43C5B-DE2A-4C0C-9213-0A381AF9435A}</ProjectTypeGuids></PropertyGroup><ItemGroup><PackageReference Include=\"Xamarin.Forms\" /></ItemGroup><PropertyGroup>", "", "", false)]
        [InlineData("Xamarin", "App", "</PropertyGroup><ItemGroup><PackageReference Include=\"Xamarin.Forms\" Version=\"5.0.0\" /></ItemGroup><PropertyGroup>", "", "", true)]
        [InlineData("Xamarin", "App", "</PropertyGroup><Import Project=\"Shared.props\" /><PropertyGroup>", "", @"\Shared.props=<Reference Include=""Xamarin.Forms"" />", true)]
        [InlineData("Xamarin", "App", "", "", "", false)]
        [InlineData("Blazor", "App.Server", "", "", "", true)]
        [InlineData("Blazor", "App", "", "", @"\Pages\_Host.cshtml", true)]
        [InlineData("Blazor", "App", "<TargetFramework>net5.0</TargetFramework>", "", @"\wwwroot\index.html", false)]
        [InlineData("ASP.NET", "App", "", "{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}", @"\Site.Master|\Scripts\WebForms\", true)]
        [InlineData("ASP.NET", "App", "", "{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}", @"\Site.Master", false)]
        [InlineData("ASP.NET Core", "web", "", "", @"\Views\|\Controllers\", true)]
        [InlineData("ASP.NET Core", "web", "", "", @"\Pages\Shared\_Layout.cshtml", true)]
        [InlineData("ASP.NET Core", "web", "", "", "", false)]
        [InlineData("ASP.NET Core", "App", "", "", @"\ClientApp\package.json={ ""@syncfusion/ej2-angular-grids"": ""20.4.38"" }", true)]
        [InlineData("MVC", "App", "", "{F85E285D-A4E0-4152-9332-AB1D724D3325};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}", "", true)]
        [InlineData("MVC", "App", "", "{9A19103F-16F7-4668-BE54-9A1E7A4F7556}", "", true)]
        [InlineData("MVC", "App", "", "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}", "", false)]
        [InlineData("Windows", "App", "", CSharp, "", true)]
        [InlineData("Windows", "App", "<UseWindowsForms>true</UseWindowsForms>", "", "", true)]
        [InlineData("Windows", "App", "", CSharp, @"\wwwroot\index.html", false)]
        [InlineData("Windows", "web", "", CSharp, @"\Pages\Shared\_Layout.cshtml", false)]
        public void ProjectChecker_TellsItsPlatformFromTheProjectFolder(string checker, string name, string properties, string typeGuids, string files, bool expected)
        {
            // The last folder segment is the project name, so a name-only row such as Blazor with
            // "App.Server" and no files expects true.
            string folder = Path.Combine(Path.GetTempPath(), "part009-" + Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(folder);
            string csproj = Path.Combine(folder, name + ".csproj");
            File.WriteAllText(csproj, name == "web" ? SdkWeb : string.Format(Sdk, properties));
            // Several paths are joined by '|'; removing empty entries makes an empty column write
            // nothing.
            foreach (string file in files.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Splitting into at most two parts keeps any later '=' inside the file text.
                string[] pathAndText = file.Split(new[] { '=' }, 2);
                // Plain concatenation is used because every entry starts with a backslash, which
                // Path.Combine would treat as rooted and so drop the folder.
                string path = folder + pathAndText[0];
                // A trailing backslash marks a folder, which is created as is; otherwise only the
                // file's parent is created.
                Directory.CreateDirectory(path.EndsWith("\\") ? path.TrimEnd('\\') : Path.GetDirectoryName(path));
                if (!path.EndsWith("\\"))
                    File.WriteAllText(path, pathAndText.Length > 1 ? pathAndText[1] : "Microsoft.AspNetCore.Mvc");
            }

            // Every int-returning call on this solution answers 0 and any other call answers null.
            IVsSolution solution = new Fake<IVsSolution>().Proxy;
            // FullName and FileName both give the .csproj path, and Kind carries the type-GUID
            // column.
            var project = new Fake<EnvDTE.Project>(new Dictionary<string, object>
            {
                ["get_FullName"] = csproj, ["get_FileName"] = csproj, ["get_UniqueName"] = name + ".csproj", ["get_Name"] = name, ["get_Kind"] = typeGuids,
            }).Proxy;
            // Each entry binds one checker's IsValidProjectType; the WPF, ASP.NET, MVC and Windows
            // checkers also take the solution.
            var checkers = new Dictionary<string, Func<EnvDTE.Project, bool>>
            {
                ["WPF"] = new WPFProjectChecker(solution).IsValidProjectType,
                ["Maui"] = new MauiProjectChecker().IsValidProjectType,
                ["UWP"] = new UWPProjectChecker().IsValidProjectType,
                ["Xamarin"] = new XamarinProjectChecker().IsValidProjectType,
                ["Blazor"] = new BlazorProjectChecker().IsValidProjectType,
                ["ASP.NET"] = new ASPNETProjectChecker(solution).IsValidProjectType,
                ["ASP.NET Core"] = new ASPNETCoreProjectChecker().IsValidProjectType,
                ["MVC"] = new ASPNETMVCProjectChecker(solution).IsValidProjectType,
                ["Windows"] = new WindowsProjectChecker(solution).IsValidProjectType,
            };

            Assert.Equal(expected, checkers[checker](project));
        }

        // The solution's events, as Visual Studio raises them on the advised sink, come out as the
        // checker's events that the packages listen to.
        [Fact]
        public void SolutionChecker_RelaysTheSolutionEventsItIsAdvisedOf()
        {
            var solution = new Fake<IVsSolution>();
            var checker = new SolutionChecker(solution.Proxy);
            var raised = new List<string>();
            checker.AfterOpenSolution += (s, e) => raised.Add("open");
            checker.AfterBackgroundSolutionLoadComplete += (s, e) => raised.Add("loaded");
            checker.OnQuerySolutionClose += (s, e) => raised.Add("query close");
            checker.AfterCloseSolution += (s, e) => raised.Add("closed");

            // Activate must run before Advised is read, since Advised is set only when the checker
            // calls AdviseSolutionEvents through the proxy.
            checker.Activate();
            // If Activate never advised a sink, Advised stays null and the casts below throw.
            var sink = (IVsSolutionEvents)solution.Advised;
            sink.OnAfterOpenSolution(null, 1);
            ((IVsSolutionLoadEvents)sink).OnAfterBackgroundSolutionLoadComplete();
            int cancel = 0;
            sink.OnQueryCloseSolution(null, ref cancel);
            sink.OnAfterCloseSolution(null);

            // The list keeps call order, so this shows that each event was raised once and in the
            // order the sink was called.
            Assert.Equal(new[] { "open", "loaded", "query close", "closed" }, raised);
        }

        // A stand-in for a Visual Studio interface: getters answer from the given values; every
        // call returns 0 (S_OK) and, for AdviseSolutionEvents, keeps the sink.
        private class Fake<T> : RealProxy
        {
            private readonly Dictionary<string, object> values;

            public object Advised;

            /// <summary>
            /// A null dictionary becomes an empty one, so every lookup misses and only the int
            /// default applies.
            /// </summary>
            public Fake(Dictionary<string, object> values = null) : base(typeof(T)) { this.values = values ?? new Dictionary<string, object>(); }

            public T Proxy => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // The first argument is kept as the sink; a later call would replace it.
                if (call.MethodName == "AdviseSolutionEvents")
                    Advised = call.Args[0];
                object result;
                // Getters are matched by their accessor name, such as get_FullName. A call with no
                // entry returns 0 if it returns int, and otherwise null, including for void calls.
                if (!values.TryGetValue(call.MethodName, out result) && ((System.Reflection.MethodInfo)call.MethodBase).ReturnType == typeof(int))
                    result = 0;
                // The arguments are returned as they were passed in, so ref and out parameters
                // come back unchanged.
                return new ReturnMessage(result, (object[])call.Args.Clone(), call.ArgCount, call.LogicalCallContext, call);
            }
        }
    }
}
