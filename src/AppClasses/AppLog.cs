/*
 * Writes timestamped lines to daily log files and looks up error messages in an XML file, with
 * folder paths and the XML location read from application settings. Both trace methods follow the
 * same steps: resolve the folder from config, create the folder and the file if absent, then
 * append one line and close the writer. Each catches and discards every exception, so a logging
 * failure never reaches the caller. GetErrorDescription loads the XML on every call and returns
 * the trimmed message for an active matching code, or an empty string.
 */
using System;
using System.Linq;
using System.Web;
using System.Configuration;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;

namespace IXBENEX.AppClasses
{
    public class AppLog
    {
        public static void TraceService(string filename, string strLog)
        {
            try
            {
                GC.Collect();
                // If the SummaryLogPath key is absent, ToString throws; the catch below swallows
                // it and nothing is written.
                string folderPath = ConfigurationManager.AppSettings["SummaryLogPath"].ToString() + "\\";

                string sTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fffffff");
                string sDate;
                sDate = DateTime.Now.ToString("yyyyMMdd");
                // For example, filename "Pay" gives PaySummaryLog_ followed by the eight-digit
                // yyyyMMdd stamp, so each caller prefix gets a new file each calendar day.
                sDate = filename + "SummaryLog_" + sDate.Replace("/", "");


                GC.Collect();
                if (Directory.Exists(folderPath) == false)
                {
                    Directory.CreateDirectory(folderPath);
                }
                GC.Collect();
                string filenamepath = folderPath + "/" + sDate + ".log";
                if (File.Exists(filenamepath) == false)
                {
                    File.Create(filenamepath).Close();
                }

                GC.Collect();
                using (StreamWriter w = File.AppendText(filenamepath))
                {
                    GC.Collect();
                    // An empty string writes a line holding a single space. A null is not equal to
                    // Empty, so it still writes the timestamp and " : ".
                    if (strLog != string.Empty)
                    {
                        w.WriteLine(sTime + " : " + strLog);
                    }
                    else
                    {
                        w.WriteLine(" ");
                    }
                    w.Flush();
                    w.Close();
                }
                GC.Collect();

            }
            catch
            {}
        }

        /// <summary>
        /// Same steps as TraceService, but the folder comes from ErrorLogPath and the file name
        /// uses ErrorLog_.
        /// </summary>
        public static void TraceError(string filename, string strLog)
        {
            try
            {
                GC.Collect();
                string folderPath = ConfigurationManager.AppSettings["ErrorLogPath"].ToString() + "\\";

                string sTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fffffff");
                string sDate;
                sDate = DateTime.Now.ToString("yyyyMMdd");
                sDate = filename + "ErrorLog_" + sDate.Replace("/", "");


                GC.Collect();
                if (Directory.Exists(folderPath) == false)
                {
                    Directory.CreateDirectory(folderPath);
                }
                GC.Collect();
                string filenamepath = folderPath + "/" + sDate + ".log";
                if (File.Exists(filenamepath) == false)
                {
                    File.Create(filenamepath).Close();
                }

                GC.Collect();
                using (StreamWriter w = File.AppendText(filenamepath))
                {
                    GC.Collect();
                    if (strLog != string.Empty)
                    {
                        w.WriteLine(sTime + " : " + strLog);
                    }
                    else
                    {
                        w.WriteLine(" ");
                    }
                    w.Flush();
                    w.Close();
                }
                GC.Collect();

            }
            catch  {}
        }




        public static String GetErrorDescription(String sErrorCode)
        {

            String sErrorDescription = String.Empty;

            try
            {
                String sFilePath = String.Empty;
                sFilePath = ConfigurationManager.AppSettings["ErrorDetailXml"].ToString();

                XDocument docXML = XDocument.Load(sFilePath);

                // A null code becomes empty, so the match below compares only strings and needs an
                // exact, case-sensitive ErrorCode text.
                string sCode = sErrorCode ?? String.Empty;
                // Takes the first ErrorDescription under the fixed CompanyCode and Service path
                // that has both an ErrorCode child equal to the code and a Status child equal to
                // "A".
                XElement selectXML =
                    docXML.XPathSelectElements
                    ("/ErrorDetails/CompanyCode[@ID='100']/Service[@SvcCode='TXN']/ErrorDescription")
                    .FirstOrDefault(d =>
                        d.Elements("ErrorCode").Any(c => c.Value == sCode) &&
                        d.Elements("Status").Any(s => s.Value == "A"));

                if (selectXML != null)
                {
                    // If the matched element has no ErrorMessage child, the resulting exception is
                    // caught and the empty default is returned.
                    sErrorDescription = selectXML.Element("ErrorMessage").Value.Trim();
                }
            }
            catch (Exception)
            {
            }

            // Empty when the setting or file is missing, the XML fails to load, or no active entry
            // matches.
            return sErrorDescription;

        }
    }




}
