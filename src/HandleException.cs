/*
 * Appends plain-text logs to files in a Sentinal folder under the roaming application data folder.
 * FoundException records a timestamp, the exception message and the messages of its
 * inner-exception chain. WriteComputerLog records memory use, and three other methods each append
 * one message to their own file. All writing goes through WriteLines, which swallows every
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;

namespace Common
{
    public class HandleException
    {
        /// <summary>
        /// Static, so it is shared by every caller; it collects messages across the recursive
        /// ExtractInnerException calls.
        /// </summary>
        private static string InnerExceptionString = "";
        public static void FoundException(Exception p_EX)
        {
            List<string> ErrorMessageLines = new List<string>();

            // Empties the text left by an earlier call; without this, the previous exception's
            // inner messages would repeat in this entry.
            InnerExceptionString = "";

            ErrorMessageLines.Add("Error Date Time: " + DateTime.Now.ToString());
            ErrorMessageLines.Add("");
            ErrorMessageLines.Add("");
            ErrorMessageLines.Add("Error Message: " + p_EX.Message);
            ErrorMessageLines.Add("Inner Exception: " + ExtractInnerException(p_EX));
            ErrorMessageLines.Add("-----------------------------------------------------------------------------------------------------");
            WriteLines(ErrorMessageLines, "ErrorLog.txt");

        }

        /// <summary>
        /// Walks the InnerException chain and appends each message right after the previous one
        /// with no separator. It returns the shared string, which is empty after the reset when
        /// there is no inner exception.
        /// </summary>
        private static string ExtractInnerException(Exception p_Exception)
        {
            Exception InnerException = p_Exception.InnerException;
            if (InnerException != null)
            {
                InnerExceptionString += InnerException.Message;
                ExtractInnerException(InnerException);
            }
            return InnerExceptionString;
        }

        /// <summary>
        /// Reads free and total physical memory, both in kilobytes, from WMI and returns the used
        /// share rounded to two places, e.g. total 8000000 and free 2000000 gives 75%. If no object
        /// comes back, the result is an empty string.
        /// </summary>
        private static string RamUsage()
        {
            string usage = "";
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_OperatingSystem");
            using ManagementObjectCollection results = searcher.Get();
            var memory = results.Cast<ManagementObject>().Select(mo => new
            {
                Free = double.Parse(mo["FreePhysicalMemory"].ToString()),
                Total = double.Parse(mo["TotalVisibleMemorySize"].ToString())
            }).FirstOrDefault();
            if (memory != null)
            {
                usage = Math.Round((memory.Total - memory.Free) / memory.Total * 100, 2) + "%";
            }
            return usage;
        }

        public static void WriteComputerLog()
        {
            try
            {
                // Private bytes are divided by 1024 twice with integer division, giving whole
                // mebibytes. Any failure, including in the WMI query, is caught and nothing is
                // logged.
                List<string> LogLines = new() { "RAM Usage: " + RamUsage(), "Application RAM Usage: " + (Process.GetCurrentProcess().PrivateMemorySize64 / 1024 / 1024).ToString(), "", "", "-----------------------------------------------------------------------------------------------------" };

                WriteLines(LogLines, "CSPLog.txt");
            }
            catch (Exception) { }
        }

        public static void WriteMarketmanLog(string p_Message)
        {
            List<string> LogLines = new() { p_Message };
            WriteLines(LogLines, "MarketmanLog.txt");
        }

        public static void WritePaymentSenseLog(string p_Message)
        {
            List<string> LogLines = new() { p_Message };
            WriteLines(LogLines, "PaymentSense.txt");
        }

        public static void WriteWorkforceLog(string p_Message)
        {
            List<string> LogLines = new() { p_Message };
            WriteLines(LogLines, "WorkforceLog.txt");
        }



        /// <summary>
        /// Joins folder and file name with a backslash and creates the folder and an empty file if
        /// they are missing. It then appends each line as its own line of text.
        /// </summary>
        private static void WriteLines(List<string> LogLines, string p_FileName)
        {
            try
            {
                string CompleteFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sentinal");
                if (!Directory.Exists(CompleteFolderName))
                {
                    Directory.CreateDirectory(CompleteFolderName);
                }
                string CompleteFilePath = CompleteFolderName + @"\" + p_FileName;
                if (!File.Exists(CompleteFilePath))
                {
                    File.Create(CompleteFilePath).Close();
                }
                File.AppendAllLines(CompleteFilePath, LogLines);
            }
            catch
            {
                // This is the final fall back so no error can occur if no it is not written I am not sure what to put here!
            }
        }
    }
}
