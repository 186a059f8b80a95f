/*
 * Exercises the shared LogFile.lf logger on throwaway files: the constructor points its three
 * paths into a new temporary folder, each test calls Append or MissingDeployment and reads the
 * files back, and Dispose deletes the folder.
 */
using System;
using System.IO;
using Xunit;

namespace TEST_WPF.Tests
{
    /// <summary>
    /// Goes through LogFile.lf as the program does, with its three paths moved into a fresh
    /// temporary folder.
    /// </summary>
    public class LogFileTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" form makes each instance's folder unique, so tests never see each
        /// other's files.
        /// </summary>
        string folder = Path.Combine(Path.GetTempPath(), "LogFileTests_" + Guid.NewGuid().ToString("N"));

        public LogFileTests()
        {
            Directory.CreateDirectory(folder);
            // xUnit runs this constructor before each test, so the shared instance is redirected
            // here before any call.
            LogFile.lf.logLocal = Path.Combine(folder, "local.log");
            LogFile.lf.logRemote = Path.Combine(folder, "remote.log");
            LogFile.lf.logDeploymentMissing = Path.Combine(folder, "marker");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        static void AssertLogged(string path, string before, string after, string msg)
        {
            string line = File.ReadAllText(path);
            // The whole file must be exactly one line, and either timestamp is accepted because
            // the minute can roll over mid-test, e.g. 10:59 then 11:00.
            Assert.True(line == before + "  |  " + msg + Environment.NewLine || line == after + "  |  " + msg + Environment.NewLine, line);
        }

        [Fact]
        public void AppendWritesTimestampedLineToLocalAndRemoteLog()
        {
            string before = DateTime.Now.ToString("yyyy.MM.dd HH:mm");
            LogFile.lf.Append("PROGRAM STARTED");
            string after = DateTime.Now.ToString("yyyy.MM.dd HH:mm");

            AssertLogged(LogFile.lf.logLocal, before, after, "PROGRAM STARTED");
            AssertLogged(LogFile.lf.logRemote, before, after, "PROGRAM STARTED");
        }

        [Fact]
        public void AppendStillWritesLocalLogWhenRemoteLogCannotBeWritten()
        {
            // The "unreachable" subfolder is never created, so the remote write should fail
            // without stopping the local one.
            LogFile.lf.logRemote = Path.Combine(folder, "unreachable", "remote.log");
            string before = DateTime.Now.ToString("yyyy.MM.dd HH:mm");
            LogFile.lf.Append("WINDOW DISMISSED");
            string after = DateTime.Now.ToString("yyyy.MM.dd HH:mm");

            AssertLogged(LogFile.lf.logLocal, before, after, "WINDOW DISMISSED");
            Assert.False(File.Exists(LogFile.lf.logRemote));
        }

        [Fact]
        public void MissingDeploymentCreatesMarkerOnceAndLeavesExistingOneAlone()
        {
            LogFile.lf.MissingDeployment();
            Assert.True(File.Exists(LogFile.lf.logDeploymentMissing));

            // Known text in the marker lets the second call prove it leaves an existing marker
            // unchanged.
            File.WriteAllText(LogFile.lf.logDeploymentMissing, "requested");
            LogFile.lf.MissingDeployment();
            Assert.Equal("requested", File.ReadAllText(LogFile.lf.logDeploymentMissing));
        }
    }
}
