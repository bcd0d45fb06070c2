using System;
using System.IO;
using System.Reflection;


namespace WebProjectWizardBase
{
    /// <summary>
    /// For Writting the Exception hanlded in the Wizard to the Log file named as MVCProjWizardError.txt
    /// </summary>
    public class ErrorLog
    {
        private string _errorLogFileName = "MVCProjWizardError.txt";
        private string _errorLogFolderName = "MVCProjWizardError";

        /// <summary>
        /// Appends one timestamped entry per call, creating the folder beside the entry assembly (or this assembly when there is none) if
        /// missing; file system errors are not caught here and reach the caller.
        /// </summary>
        public void LogExceptionMessageToFile(string exceptionMsg)
        {
           
            StreamWriter streamWriter = null;

            string folderPath = this.GetApplicationPath() + this._errorLogFolderName;

            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                streamWriter = File.AppendText(folderPath + "\\" + this._errorLogFileName);
                string exceptionMessage = string.Format("{0:G}: {1}.", System.DateTime.Now, exceptionMsg) + System.Environment.NewLine + System.Environment.NewLine;
                streamWriter.WriteLine(exceptionMessage);
            }
            finally
            {
                // Runs even when the write throws, so the file handle is released.
                streamWriter?.Close();
            }

        }

        private string GetApplicationPath()
        {
            string applicationPath = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).CodeBase.ToString();
            applicationPath = Path.GetDirectoryName(applicationPath);

            if(!applicationPath.EndsWith("\\")) {
                applicationPath += "\\";
            }
            // CodeBase is a URI, so its scheme prefix is stripped to leave a plain folder path.
            applicationPath = applicationPath.Replace("file:\\", "");
            return applicationPath;
        }
    }
}
