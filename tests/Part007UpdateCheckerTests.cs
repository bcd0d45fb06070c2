/*
 * Constructing an UpdaterResult from a JSON answer fills static properties, and the test reads
 * each one back as the string it was given.
 */
using Syncfusion.Update.Checker;
using Xunit;

namespace Extensions.Tests
{
    public class Part007UpdateCheckerTests
    {
        [Fact]
        public void UpdaterResult_ReadsTheUpdateServicesAnswer()
        {
            // The instance is thrown away, because only the static values its constructor sets are
            // checked.
            new UpdaterResult("{\"LatestVersion\":\"20.4.0.48\",\"Message\":\"Update available\",\"ReleaseDate\":\"2023-01-30\",\"InstalledReleaseDate\":\"2022-12-20\"}");

            Assert.Equal("20.4.0.48", UpdaterResult.LatestVersion);
            Assert.Equal("Update available", UpdaterResult.Message);
            Assert.Equal("2023-01-30", UpdaterResult.ReleaseDate);
            Assert.Equal("2022-12-20", UpdaterResult.InstalledReleaseDate);
        }
    }
}
