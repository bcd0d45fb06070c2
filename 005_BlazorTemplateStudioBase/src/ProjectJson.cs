using System.Collections.Generic;

namespace BlazorTemplateStudioBase
{
    /// <summary>
    /// Contains objects to show the project.json coding.
    /// </summary>
    public class ProjectJson
    {
        /// <summary>
        /// Property names are lowercase so that they match the keys of a project.json file
        /// directly.
        /// </summary>
        public Dictionary<string, object> dependencies { get; set; }
        public Dictionary<string, string> tools { get; set; }
        public Dictionary<string, string> commands { get; set; }
        public Dictionary<string, object> frameworks { get; set; }
        public Dictionary<string, string> buildOptions { get; set; }
        public Dictionary<string, object> runtimeOptions { get; set; }
        /// <summary>
        /// Each publish option maps to a list of strings.
        /// </summary>
        public Dictionary<string, string[]> publishOption { get; set; }
        public Scripts scripts { get; set; }
    }

    public class Frameworks
    {
        /// <summary>
        /// dnx451 and dnxcore50 are framework keys of project.json; their classes have no members,
        /// so each serializes as an empty object.
        /// </summary>
        public Dnx451 dnx451 { get; set; }
        public Dnxcore50 dnxcore50 { get; set; }
    }

    public class Dnx451
    {
    }
    public class Dnxcore50
    {
    }

    public class Scripts
    {
        public string[] prepublish { get; set; }
        public string[] postpublish { get; set; }
    }
}
