/*
 * An exception is logged through SyncfusionLogger.Logger with a copy of the shipped
 * Log4net.config, and the test checks that its message lands in a file named SampleError in the
 * test folder.
 */
using System;
using System.IO;
using log4net;
using Syncfusion.VSExtension.Logger;
using Xunit;

namespace Extensions.Tests
{
    public class Part008LoggerTests
    {
        [Fact]
        public void Logger_WritesTheExceptionToTheProjectsErrorFile()
        {
            string folder = TestFolder.New();
            string config = Path.Combine(folder, "Log4net.config");
            // The config is copied into the new folder, and that copy's path is what Logger
            // receives.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log4net.config"), config);

            SyncfusionLogger.Logger(folder, new InvalidOperationException("wizard failed"), LogManager.GetLogger(typeof(Part008LoggerTests)), config, "Sample");
            // Shutdown closes log4net's appenders, so the file is flushed and can be read next.
            LogManager.Shutdown();

            string written = File.ReadAllText(Path.Combine(folder, "SampleError"));
            Assert.Contains("wizard failed", written);
        }
    }
}
