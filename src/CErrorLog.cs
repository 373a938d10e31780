/*
 * Provides two error loggers: ErrorLogStringWriter collects messages in memory, and ErrorLog
 * appends them to problem.log in the BMDS home folder. The in-memory writer switches to a per-row
 * format once ProcessCount is anything other than -1, writing a dated header before its first such
 * message; clearFields closes the buffer and restores the starting state. ErrorLog gives each
 * instance one dated header, on its first message, and follows every message with a dashed line.
 */
using System;
using System.IO;

namespace BMDS20
{
    public class ErrorLogStringWriter
    {
        private StringWriter sw;
        private int nProcessCount;
        private bool bLogDatedTimed;
        public ErrorLogStringWriter()
        {
            sw = new StringWriter();
            bLogDatedTimed = false;
            nProcessCount = -1;
        }
        /// <summary>
        /// This constructor leaves ProcessCount at 0 rather than -1, so the first WriteString adds
        /// the dated header and prefixes messages with Row 0.
        /// </summary>
        public ErrorLogStringWriter(StringWriter sWriter)
        {
            sw = sWriter;
        }
        public StringWriter StrWriter
        {
            get { return sw; }
            set { sw = value; }
        }
        public int ProcessCount
        {
            get { return nProcessCount; }
            set { nProcessCount = value; }
        }
        public void WriteString(String str)
        {
            if (!bLogDatedTimed && ProcessCount != -1)
            {
                bLogDatedTimed = true;
                sw.Write("\r\nError Log Entry: ");
                sw.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
            }
            if (ProcessCount == -1)
            {
                sw.WriteLine(str);
            }
            else
            {
                sw.WriteLine("\nRow {0}: {1}",ProcessCount,str);
            }
        }
        public void clearFields()
        {
            sw.Flush();
            sw.Close();
            // A new writer is needed because the old one is now closed; any code still holding the
            // old StrWriter keeps a closed writer.
            this.sw = new StringWriter();
            bLogDatedTimed = false;
            nProcessCount = -1;
        }
    }
    public class ErrorLog
    {
        private StringWriter sw;
        private bool bNewRun;

        public ErrorLog()
        {
            sw = null;
            bNewRun = true;
        }
        public void LogMsg(String str)
        {
            // make a carriage return and linefeed, and the date/time followed by the
            // error message sent to LogMsg.
            using (StreamWriter swLog = File.AppendText(CMiscellaneous.getBMDS_HOME() + "problem.log"))
            {
                // Only the first message of an instance gets the dated header; every message is
                // written.
                if (bNewRun)
                {
                    bNewRun = false;
                    swLog.Write("\r\nError Log Entry: ");
                    swLog.WriteLine("{0} {1}", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString());
                }
                swLog.WriteLine(str);
                swLog.WriteLine("-----------------------------------------------");
                swLog.Flush();
                swLog.Close();
            }
        }
    }
}
