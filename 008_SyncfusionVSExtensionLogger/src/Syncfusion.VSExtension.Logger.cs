using System;
using System.IO;
using log4net;
using log4net.Appender;
using System.Linq;


namespace Syncfusion.VSExtension.Logger
{
   public static class SyncfusionLogger
    {
        /// <summary>
        /// The configuration is reloaded on every call.
        /// </summary>
        public static void Logger(string path,Exception exception,ILog log,string installationPath, string projectName)
        {
            //Configuring the logger with the xml file
            log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(installationPath));
            // Only a FileAppender named "RollingLogFileAppender" is redirected; if none exists,
            // the error still goes to whatever the configuration defines.
            var customAppender=log4net.LogManager.GetLoggerRepository().GetAppenders().OfType<log4net.Appender.FileAppender>().FirstOrDefault(fa=>fa.Name== "RollingLogFileAppender");
            //Using the rolling file appender as our appender
            if(customAppender!=null)
            {
               //Setting the file path
               customAppender.File=Path.Combine(path,projectName+"Error");
               // ActivateOptions is needed for the new File value to take effect; without it the
               // appender keeps writing to the file named in the configuration.
               customAppender.ActivateOptions();
            }
               log.Error(exception);// logging the exception
        }
    }
}
