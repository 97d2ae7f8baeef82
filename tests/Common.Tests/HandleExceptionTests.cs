/*
 * Tests that each HandleException writer appends to its own fixed-name file in a folder under the
 * roaming application-data folder. Each check counts a file's lines before the write and keeps
 * only the lines added after it. That way, entries left by earlier runs or other tests do not
 * affect the result.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Common.Tests
{
    public class HandleExceptionTests
    {
        /// <summary>
        /// The lines that the action appends to the named file in the log folder.
        /// </summary>
        private static string[] Appended(string p_FileName, Action p_Write)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sentinal", p_FileName);
            // A missing file counts as zero lines, so the first write to a new log is read whole.
            int before = File.Exists(path) ? File.ReadAllLines(path).Length : 0;
            p_Write();
            return File.ReadAllLines(path).Skip(before).ToArray();
        }

        [Fact]
        public void FoundException_AppendsTheMessageAndWholeInnerChain_NotCarriedOver()
        {
            Exception chained = new("outer", new Exception("middle.", new Exception("inner.")));
            string[] first = Appended("ErrorLog.txt", () => HandleException.FoundException(chained));
            // One entry is six lines: a timestamp, two blank lines, the message, the inner chain
            // and a dashed separator.
            Assert.Equal(6, first.Length);
            Assert.StartsWith("Error Date Time: ", first[0]);
            // Inner messages are joined outermost first with no separator, so "middle." and
            // "inner." become "middle.inner.".
            Assert.Equal(new[] { "", "", "Error Message: outer", "Inner Exception: middle.inner." }, first.Skip(1).Take(4));
            Assert.StartsWith("-----", first[5]);

            string[] second = Appended("ErrorLog.txt", () => HandleException.FoundException(new Exception("alone")));
            // An exception with no inner gives an empty inner line, which shows the previous
            // chain's text is not carried into the next entry.
            Assert.Equal(new[] { "Error Message: alone", "Inner Exception: " }, second.Skip(3).Take(2));
        }

        [Fact]
        public void IntegrationLogs_EachAppendTheirMessageToTheirOwnFile()
        {
            Assert.Equal(new[] { "marketman sent" }, Appended("MarketmanLog.txt", () => HandleException.WriteMarketmanLog("marketman sent")));
            Assert.Equal(new[] { "payment taken" }, Appended("PaymentSense.txt", () => HandleException.WritePaymentSenseLog("payment taken")));
            Assert.Equal(new[] { "shift started" }, Appended("WorkforceLog.txt", () => HandleException.WriteWorkforceLog("shift started")));
        }

        [Fact]
        public void WriteComputerLog_AppendsThisMachinesRamUsage()
        {
            string[] lines = Appended("CSPLog.txt", HandleException.WriteComputerLog);
            // Digits, dots and commas are all allowed, so the percentage matches under either
            // decimal separator.
            Assert.Matches(@"^RAM Usage: [0-9.,]+%$", lines[0]);
            double ram = double.Parse(lines[0].Substring("RAM Usage: ".Length).TrimEnd('%'));
            Assert.InRange(ram, 0, 100);
            // The second line gives this process's memory figure, which must be positive; the line
            // itself serves as the failure message.
            Assert.True(long.Parse(lines[1].Substring("Application RAM Usage: ".Length)) > 0, lines[1]);
        }
    }
}
