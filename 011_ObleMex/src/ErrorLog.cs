/// <summary>
/// Class has methods to throw exception to error log file
/// </summary>
using System;
using System.IO;
using System.Reflection;

namespace ObleMex
{

    public class ErrorLog
    {
        readonly string _errorLogFileName = "MVCProjWizardError.txt";
        readonly string _errorLogFolderName = "MVCProjWizardError";
        /// <summary>
        /// Method to Add the Exception in to text file
        /// </summary>
        /// <param name="exceptionMsg">Exception details</param>
        public void LogExceptionMessageToFile(string exceptionMsg)
        {
            StreamWriter fileWriter = null;
            // The log folder sits beside the entry assembly, not in a user folder.
            string filePath = this.GetApplicationPath() + _errorLogFolderName;
            try
            {
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                fileWriter = System.IO.File.AppendText(filePath + "\\" + _errorLogFileName);
                // The text already ends with two newlines and WriteLine adds a third, so entries
                // are separated by blank lines.
                var errorMsg = string.Format("{0:G}: {1}.", DateTime.Now, exceptionMsg) + Environment.NewLine + Environment.NewLine;
                fileWriter.WriteLine(errorMsg);
            }
            finally
            {
                // AppendText may throw before assignment, so the writer can still be null here.
                if (fileWriter != null)
                {
                    fileWriter.Close();
                }
            }
        }
        /// <summary>
        /// Gets the path to the application
        /// </summary>
        /// <returns>The path to the Application</returns>
        private string GetApplicationPath()
        {
            string codeBase = Assembly.GetEntryAssembly().CodeBase.ToString();
            codeBase = System.IO.Path.GetDirectoryName(codeBase);
            // The folder name is appended directly, so the base path must end with a separator.
            if (!codeBase.EndsWith(@"\")) codeBase += @"\";
            // CodeBase is a URI, so after GetDirectoryName the scheme remains as "file:\";
            // stripping it leaves a plain local path. Only a local file URI is handled this way.
            codeBase = codeBase.Replace(@"file:\", "");
            return codeBase;
        }
    }
}
