/*
 * Runs stored procedures through one shared SqlConnection, turns DataTables, DataSets and JSON
 * into XML strings with an inline schema, builds and sends templated emails, and appends
 * timestamped lines to daily log files. Each data method takes the caller's SqlCommand, makes it a
 * stored-procedure call, attaches the connection from NewConnection and executes it. In its
 * finally block it disposes the command and passes the shared _con to CloseSqlCommand, so every
 * call opens and closes that same connection. Errors are logged and turned into sentinel results
 * (-1, 0, 3 or null) instead of being thrown. The four-argument SendMail queues
 * SendNotificationInSeperateThread through a delegate; that method reads a template through
 * PrepareMailBodyWithEmail and ReadFileFromPath, and AsyncCallback completes the call.
 */
using IXBENEX.AppClasses;
using IXBENEX.MobDAL;
using IXBENEX.OnlineMailFactorys;
using IXBENEX.OnlineMails;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net.Mail;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Xml;

namespace IXBENEX.Commonclasses
{
    internal class commonclass
    {
        /// <summary>
        /// The connection shared by every data method on this instance. NewConnection opens it on
        /// demand, and CloseSqlCommand closes and disposes it at the end of each call.
        /// </summary>
        public SqlConnection _con = new SqlConnection();
        /// <summary>
        /// Opens the connection only when its state is Closed; a connection in any other state is
        /// returned as it is. On failure it logs and returns null, so the caller's Execute or Fill
        /// throws inside the caller's own try and ends in that caller's catch.
        /// </summary>
        public SqlConnection NewConnection()
        {
            try
            {
                if (_con.State == ConnectionState.Closed)
                {
                    // ConnectionString can only be set on a closed connection, which is why this
                    // sits inside the Closed check. It is reloaded on each reopen because
                    // CloseSqlCommand has disposed the object.
                    _con.ConnectionString = ConfigurationManager.ConnectionStrings["con_string"].ConnectionString;
                    _con.Open();
                }
                return _con;
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "NewConnection()");
                return null;
            }
        }
        /// <summary>
        /// Callers pass a command whose Connection is _con, along with _con itself, so the same
        /// connection goes through both branches. Closing or disposing a SqlConnection that is
        /// already closed does not throw.
        /// </summary>
        public void CloseSqlCommand(SqlCommand sqlCommand, SqlConnection sqlConnection)
        {
            try
            {
                if (sqlCommand != null)
                {
                    if (sqlCommand.Connection != null)
                    {
                        sqlCommand.Connection.Close();
                        sqlCommand.Connection.Dispose();
                    }
                    sqlCommand.Dispose();
                }

                if (sqlConnection != null)
                {
                    // A connection that is already closed is only disposed.
                    if (sqlConnection.State != ConnectionState.Closed)
                    {
                        sqlConnection.Close();
                        sqlConnection.Dispose();
                    }
                    sqlConnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "CloseSqlCommand()");
            }
        }
        public Int64 ExecuteQueryLong(string spName, SqlCommand cmd, string returnParameterName = "NewCode")
        {
            // This new command is replaced at once by cmd, so sqlCmd and cmd are the same object
            // from here on and the finally block disposes that one object.
            SqlCommand sqlCmd = new SqlCommand();
            try
            {

                sqlCmd = cmd;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = spName;
                // A timeout of 0 makes ADO.NET wait with no limit.
                sqlCmd.CommandTimeout = 0;
                sqlCmd.Connection = NewConnection();

                sqlCmd.ExecuteNonQuery();
                // Output parameter values are filled in only after execution completes, so the
                // value is read after ExecuteNonQuery.
                return Convert.ToInt64(cmd.Parameters["@" + returnParameterName].Value.ToString());
            }
            catch (Exception ex)
            {
                TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "ExecuteQueryLong()");
                return -1;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(sqlCmd, _con);
            }
        }
        /// <summary>
        /// Returns only the first result set of the procedure, or null on any error. It has no row
        /// limit and no command timeout.
        /// </summary>
        public DataTable SpDtTbl(string spName, SqlCommand cmd)
        {
            SqlCommand sqlCmd = new SqlCommand();
            SqlDataAdapter sda = null;
            try
            {
                sqlCmd = cmd;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = spName;
                sqlCmd.Connection = NewConnection();
                sqlCmd.CommandTimeout = 0;
                // The adapter wraps the same command object, which already carries the open shared
                // connection.
                sda = new SqlDataAdapter(cmd);
                DataTable dTb = new DataTable();
                // Fill leaves a connection open if it was open before the call, so the finally
                // block is what closes _con.
                sda.Fill(dTb);
                return dTb;
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "SpDtTbl()");
                return null;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(sqlCmd, _con);
                if (sda != null)
                {
                    sda.Dispose();
                }
            }
        }
        /// <summary>
        /// Each result set becomes its own table, named Table, Table1 and so on. CommandTimeout is
        /// not set here, so the default of 30 seconds applies, unlike in SpDtTbl and
        /// ExecuteQueryLong.
        /// </summary>
        public DataSet SpDsTbl(string spName, SqlCommand cmd)
        {
            SqlCommand sqlCmd = new SqlCommand();
            SqlDataAdapter sda = null;
            try
            {
                sqlCmd = cmd;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = spName;
                sqlCmd.Connection = NewConnection();
                sda = new SqlDataAdapter(cmd);
                DataSet dS = new DataSet();
                sda.Fill(dS);
                return dS;
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "SpDsTbl()");
                return null;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(sqlCmd, _con);
                if (sda != null)
                {
                    sda.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns the rows affected as reported by ExecuteNonQuery. That count is also -1 when the
        /// procedure sets NOCOUNT on, so -1 does not always mean failure.
        /// </summary>
        public int ExecuteQuery(string spName, SqlCommand cmd)
        {
            SqlCommand sqlCmd = new SqlCommand();
            try
            {
                sqlCmd = cmd;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = spName;
                sqlCmd.Connection = NewConnection();
                return sqlCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "ExecuteQuery()");
                return -1;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(sqlCmd, _con);
            }
        }
        public Int64 IdentityProRETREF(string spName, SqlCommand cmd)
        {
            SqlCommand sqlCmd = new SqlCommand();
            try
            {
                sqlCmd = cmd;
                SqlParameter param1 = new SqlParameter("@RM_REF", SqlDbType.VarChar, 20);
                param1.Direction = ParameterDirection.Output;
                sqlCmd.Parameters.Add(param1);
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = spName;
                sqlCmd.Connection = NewConnection();
                sqlCmd.ExecuteNonQuery();

                return Int64.Parse(cmd.Parameters["@RM_REF"].Value.ToString());
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "IdentityProRETREF()");
                return 0;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(sqlCmd, _con);
            }
        }
        /// <summary>
        /// Returns 1 when the first result set has at least one row, 0 when it is empty, and 3 on
        /// any error. No rows are read; only HasRows is checked.
        /// </summary>
        public int exeReader(string spName, SqlCommand cmd)
        {
            SqlCommand sqlCmd = new SqlCommand();
            try
            {
                int i = 0;
                sqlCmd = cmd;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = spName;
                sqlCmd.Connection = NewConnection();
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    i = 1;
                }
                else
                {
                    i = 0;
                }
                return i;
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + "exeReader()");
                return 3;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(sqlCmd, _con);
            }
        }
        /// <summary>
        /// Converts the first column of the first row to an int; for example, "12" or 12L gives 12.
        /// No rows gives null, which converts to 0, while DBNull or text that is not a number
        /// throws and also returns 0.
        /// </summary>
        public int exeScalarint(string spName, SqlCommand cmd)
        {
            SqlCommand sqlCmd = new SqlCommand();
            try
            {
                sqlCmd = cmd;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = spName;
                sqlCmd.Connection = NewConnection();
                return Convert.ToInt32(sqlCmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "exeScalarint()");
                return 0;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(sqlCmd, _con);
            }
        }
        /// <summary>
        /// Runs qry as plain command text against _con, since CommandType is left at its default.
        /// No rows and DBNull both become "" through Convert.ToString, while an error returns null.
        /// </summary>
        public string exeScalar(string qry)
        {
            SqlCommand cmd = null;
            try
            {
                // The return value is ignored because the next line uses the _con field that
                // NewConnection has just opened.
                NewConnection();
                cmd = new SqlCommand(qry, _con);
                return Convert.ToString(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "exeScalar()");
                return null;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd, _con);
            }
        }
        /// <summary>
        /// Same flow as exeScalarint but keeps the result as a string: "" means no row or DBNull,
        /// and null means an error.
        /// </summary>
        public String exeScalarString(String spName, SqlCommand cmd)
        {
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = spName;
                cmd.Connection = NewConnection();
                return Convert.ToString(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "exeScalarString()");
                return null;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(cmd, _con);
            }
        }
        /// <summary>
        /// A DataTable can belong to only one DataSet, so a table that is already in one throws
        /// ArgumentException here, and nothing catches it. The output is an XSD schema followed by
        /// each row as an element.
        /// </summary>
        public String CovertToString(DataTable Dt)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Dt);
            StringWriter sw = new StringWriter();
            ds.WriteXml(sw, XmlWriteMode.WriteSchema);
            return sw.ToString();
        }
        /// <summary>
        /// Writes every table in the DataSet, with the inline schema first.
        /// </summary>
        public String ConvertDSToString(DataSet Dst)
        {
            StringWriter sw = new StringWriter();
            Dst.WriteXml(sw, XmlWriteMode.WriteSchema);
            return sw.ToString();
        }
        /// <summary>
        /// Merge copies the table's schema, keys and rows into a new DataSet, so the source table
        /// is left as it is and may already belong to another DataSet. Mapping every column to an
        /// attribute makes each row one element named DtName, e.g. DtName "Orders" gives &lt;Orders
        /// Id="1" Qty="2" /&gt;. DBNull columns are omitted from that row's attributes.
        /// </summary>
        public String ConvertDataTablesToXML(DataTable dtBuildSQL, String DtName)
        {
            DataSet dsBuildSQL = new DataSet();
            StringBuilder stringXML = new StringBuilder();
            StringWriter OEBStr = new StringWriter(stringXML);
            dsBuildSQL.Merge(dtBuildSQL, true, MissingSchemaAction.AddWithKey);
            dsBuildSQL.Tables[0].TableName = DtName;
            foreach (DataColumn item in dsBuildSQL.Tables[0].Columns)
            {
                item.ColumnMapping = MappingType.Attribute;
            }
            dsBuildSQL.WriteXml(OEBStr, XmlWriteMode.WriteSchema);


            return stringXML.ToString();
        }
        public String ConvertJsonToXML(String jsonInput)
        {
            // The DataTable converter in Json.NET reads only a JSON array, so a single object is
            // wrapped first: {"a":1} becomes [{"a":1}]. A null input throws here, and nothing
            // catches it.
            jsonInput = jsonInput.StartsWith("[")  ? jsonInput : "["+jsonInput+"]";

            // Json.NET infers column types from the values it reads, so the first object shapes
            // the columns.
            DataTable dt = JsonConvert.DeserializeObject<DataTable>(jsonInput);
            DataSet dataSet = new DataSet();
            dataSet.Merge(dt, true, MissingSchemaAction.AddWithKey);
            // The table name is fixed, so every row is written as a <dtDetails .../> element.
            dataSet.Tables[0].TableName = "dtDetails";

            // Update column mappings
            foreach (DataColumn item in dataSet.Tables[0].Columns)
            {
                item.ColumnMapping = MappingType.Attribute;
            }

            // Write XML to StringBuilder
            StringBuilder stringXml = new StringBuilder();
            using (StringWriter stringWriter = new StringWriter(stringXml))
            {
                dataSet.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
            }
            return stringXml.ToString();

        }
        /// <summary>
        /// Works the same way as ConvertDataTablesToXML, with the element name fixed to dtDetails.
        /// </summary>
        public String ConvertDataTableToXML(DataTable dtBuildSQL)
        {
            DataSet dsBuildSQL = new DataSet();
            StringBuilder stringXML = new StringBuilder();
            StringWriter OEBStr = new StringWriter(stringXML);
            dsBuildSQL.Merge(dtBuildSQL, true, MissingSchemaAction.AddWithKey);
            dsBuildSQL.Tables[0].TableName = "dtDetails";
            // Update the column mappings from elements to attributes
            foreach (DataColumn item in dsBuildSQL.Tables[0].Columns)
            {
                item.ColumnMapping = MappingType.Attribute;
            }
            dsBuildSQL.WriteXml(OEBStr, XmlWriteMode.WriteSchema);
            return stringXML.ToString();

        }
        /// <summary>
        /// Sends one HTML mail synchronously. SmtpClient, created without arguments, takes its
        /// host, port and credentials from the mailSettings section of the config. Any exception
        /// returns false, including a missing "Email" key, which throws on ToString.
        /// </summary>
        public bool SendMail(string toEmail, string Subject, string Body)
        {
            try
            {
                String fromMail = "";
                if (ConfigurationManager.AppSettings["Email"].ToString() != "")
                {
                    fromMail = ConfigurationManager.AppSettings["Email"].ToString();
                }
                else
                {
                    // This fallback sender is used only when the "Email" setting exists but is
                    // empty.
                    fromMail = "admin@mail.example";
                }
                using (MailMessage mail = new MailMessage(fromMail, toEmail))
                using (SmtpClient client = new SmtpClient())
                {
                    mail.Subject = Subject;
                    mail.Body = Body;
                    mail.IsBodyHtml = true;

                    client.Send(mail);
                    return true;
                }
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Fills placeholders with literal String.Replace, not string.Format, so other braces in a
        /// template are kept. Activation types map {0} to Name, {1} to a fixed greeting, {2} to
        /// toEmail and {3} to Message; password types map {0} to Name and {1} to Message. For
        /// example, Name "Ann" and Message "X9" turn "Hi {0}, code {1}" into "Hi Ann, code X9". A
        /// null or unknown Type returns null.
        /// </summary>
        public String PrepareMailBodyWithEmail(String Name, String Message, String toEmail, String Type = null)
        {
            if (Type == "OnlineActivation")
            {
                return ReadFileFromPath("OnlineActivation").Replace("{0}", Name).Replace("{1}", "Thanks for registering BRIGHTLINE. You can access our online application using below credential.").Replace("{2}", toEmail).Replace("{3}", Message);
            }
            else if (Type == "MobileActivation")
            {
                return ReadFileFromPath("MobileActivation").Replace("{0}", Name).Replace("{1}", "Thanks for using the Mobile App for BRIGHTLINE , Your Login Credential are").Replace("{2}", toEmail).Replace("{3}", Message);
            }
            else if (Type == "OnlineMobile")
            {
                return ReadFileFromPath("OnlineMobile").Replace("{0}", Name).Replace("{1}", "Thanks for registering BRIGHTLINE. You can access our online application using below credential.").Replace("{2}", toEmail).Replace("{3}", Message);
            }
            else if (Type == "OnlineForgetPwd")
            {
                // "OnlineForgetPwd" uses the template key "ForgetPassword", and
                // "OnlineForgetPwdOTP" below uses "ForgetPwdOTP".
                return ReadFileFromPath("ForgetPassword").Replace("{0}", Name).Replace("{1}", Message);
            }
            else if (Type == "OnlineForgetPwdOTP")
            {
                return ReadFileFromPath("ForgetPwdOTP").Replace("{0}", Name).Replace("{1}", Message);
            }
             
            return null;
        }
        /// <summary>
        /// Runs on a thread-pool thread through BeginInvoke. Each known fromMethod is passed on
        /// unchanged as the template type. A null or empty fromMethod gives a null body, which
        /// makes StringReader throw, and that exception is raised again by EndInvoke in
        /// AsyncCallback.
        /// </summary>
        private void SendNotificationInSeperateThread(string toEmail, string Name, string otp, string fromMethod)
        {

            string body = string.Empty;
            Mobile_TORNENO_DAL mobtornenodal = new Mobile_TORNENO_DAL();
            if (fromMethod != null && fromMethod != string.Empty)
            {
                if (fromMethod == "OnlineActivation")
                {
                    body = PrepareMailBodyWithEmail(Name, otp, toEmail, "OnlineActivation");
                }
                else if (fromMethod == "MobileActivation")
                {
                    body = PrepareMailBodyWithEmail(Name, otp, toEmail, "MobileActivation");
                }
                else if (fromMethod == "OnlineMobile")
                {
                    body = PrepareMailBodyWithEmail(Name, otp, toEmail, "OnlineMobile");
                }
                else if (fromMethod == "OnlineForgetPwd")
                {
                    body = PrepareMailBodyWithEmail(Name, otp, toEmail, "OnlineForgetPwd");
                }
                else if (fromMethod == "OnlineForgetPwdOTP")
                {
                    body = PrepareMailBodyWithEmail(Name, otp, toEmail, "OnlineForgetPwdOTP");
                }
            }
            else
            {
                body = PrepareMailBodyWithEmail(Name, otp, toEmail, null);
            }
            
            StringReader theReader = new StringReader(body);
            DataSet theDataSet = new DataSet();

            // The filled template must be XML whose first table's first row has "subject" and
            // "Message" columns; the mail's subject and body come from there.
            theDataSet.ReadXml(theReader);

            OnlineMail objMobMail = new OnlineMail();
            OnlineMailFactory objMobMailFactory = new OnlineMailFactory();
            SqlConnection conn = null;
            // This connection is opened and then closed after SendEmail; it is not passed to any
            // of the mail calls shown.
            conn = mobtornenodal.openConnection(conn);

            objMobMail.To.Add(new MailAddress(toEmail, Name));
            objMobMail.Subject = theDataSet.Tables[0].Rows[0]["subject"].ToString();
            objMobMail.Body = theDataSet.Tables[0].Rows[0]["Message"].ToString();
            objMobMail.Priority = MailPriority.Normal;
            objMobMailFactory.SendEmail(objMobMail);
            conn.Close();

        }
        /// <summary>
        /// Returns true as soon as the work is queued, so the result says nothing about delivery,
        /// and failures reach only the error log through AsyncCallback. Calling BeginInvoke on a
        /// delegate works only on .NET Framework.
        /// </summary>
        public bool SendMail(string toEmail, string Name, string otp, string fromMethod)
        {
            AsyncMethodCaller caller = new AsyncMethodCaller(SendNotificationInSeperateThread);

            System.AsyncCallback callbackHandler = new System.AsyncCallback(AsyncCallback);
            // The callback gets the delegate back from AsyncResult, so no state object is needed
            // and null is passed.
            caller.BeginInvoke(toEmail, Name, otp,fromMethod, callbackHandler, null);

            return true;
        }

        /// <summary>
        /// The signature matches SendNotificationInSeperateThread, which is why BeginInvoke takes
        /// four strings followed by the callback and the state.
        /// </summary>
        private delegate void AsyncMethodCaller(string toEmail, string Name, string otp,string fromMethod);

        /// <summary>
        /// Runs after the queued method ends. EndInvoke raises again any exception thrown in that
        /// method, and this class's TraceError then logs it under the tag "SendMail()". Each
        /// BeginInvoke should be matched by an EndInvoke.
        /// </summary>
        private void AsyncCallback(IAsyncResult ar)
        {
            try
            {
                AsyncResult result = (AsyncResult)ar;
                AsyncMethodCaller caller = (AsyncMethodCaller)result.AsyncDelegate;
                caller.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "SendMail()");
            }
        }


        /// <summary>
        /// Maps a template key to a file under the application base directory; for example,
        /// "OnlineMobile" reads MobileOnlineActivation.tmpl. An unknown key leaves Filepath empty,
        /// so File.ReadAllText throws an ArgumentException, and this method does not catch it.
        /// </summary>
        public String ReadFileFromPath(String templateType)
        {
            string Filepath = string.Empty;
            if (templateType == "OnlineActivation")
            {
                Filepath = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/OnlineActivation.tmpl";
            }
            else if (templateType == "MobileActivation")
            {
                Filepath = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/MobileActivation.tmpl";
            } else if (templateType == "OnlineMobile")
            {
                Filepath = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/MobileOnlineActivation.tmpl";
            }else if (templateType == "ForgetPassword")
            {
                Filepath = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/ForgetPassword.tmpl";
            }
            else if (templateType == "ForgetPwdOTP")
            {
                Filepath = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/ForgetPwdOTP.tmpl";
            }
            return System.IO.File.ReadAllText(Filepath);
        }
        /// <summary>
        /// Produces the same schema-plus-rows XML as CovertToString and loads it into an
        /// XmlDocument, so the returned root is the NewDataSet element. Any error returns null,
        /// including a Dt that already belongs to a DataSet.
        /// </summary>
        public XmlElement CovertDtToString(DataTable Dt)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                StringWriter sw = new StringWriter();
                DataSet ds = new DataSet(); ds.Tables.Add(Dt);
                ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                xmlDoc.LoadXml(sw.ToString());
                xmlDoc.Save(sw);
                return xmlDoc.DocumentElement;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Works like ExecuteQueryLong but converts to Int32. A value over Int32.MaxValue, such as
        /// "3000000000", throws OverflowException and returns -1.
        /// </summary>
        public int ExecuteQueryInt(string spName, SqlCommand cmd, string returnParameterName = "NewCode")
        {
            SqlCommand sqlCmd = new SqlCommand();
            try
            {

                sqlCmd = cmd;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = spName;
                sqlCmd.Connection = NewConnection();

                sqlCmd.ExecuteNonQuery();
                return Convert.ToInt32(cmd.Parameters["@" + returnParameterName].Value.ToString());
            }
            catch (Exception ex)
            {
                TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "ExecuteQueryInt()");
                return -1;
            }
            finally
            {
                cmd.Dispose();
                CloseSqlCommand(sqlCmd, _con);
            }
        }
        /// <summary>
        /// Appends one line to a file named &lt;filename&gt;SummaryLog_&lt;yyyyMMdd&gt;.log under
        /// the SummaryLogPath setting, using the local date. Each line starts with a local
        /// timestamp whose "/" separator comes from the current culture. An empty strLog writes a
        /// single space. Every exception is swallowed, so a missing setting or a locked file just
        /// means nothing is written.
        /// </summary>
        public void TraceService(string filename, string strLog)
        {
            try
            {
                GC.Collect();
                string FileLogLocation = ConfigurationManager.AppSettings["SummaryLogPath"].ToString() + "\\";
                string logLine = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fffffff");
                string fileDate = System.DateTime.Now.ToString("yyyyMMdd");
                fileDate = filename + "SummaryLog_" + fileDate.Replace("/", "");
                GC.Collect();

                if (!Directory.Exists(FileLogLocation))
                {
                    Directory.CreateDirectory(FileLogLocation);
                }
                GC.Collect();
                string logpath = FileLogLocation + "/" + fileDate + ".log";
                if (!File.Exists(logpath))
                {
                    // File.Create returns an open stream, and it is closed here so that AppendText
                    // can open the file.
                    File.Create(logpath).Close();
                }
                GC.Collect();
                StreamWriter swer = File.AppendText(logpath);
                GC.Collect();
                if (strLog != string.Empty)
                {
                    swer.WriteLine(logLine + " : " + strLog);
                }
                else
                {
                    swer.WriteLine(" ");
                }
                swer.Flush();
                swer.Close();
                swer = null;
                GC.Collect();
            }
            catch
            {
            }
            finally
            {
            }
        }
        /// <summary>
        /// Follows the same steps as TraceService, but with the ErrorLogPath setting and the suffix
        /// "ErrorLog_". Callers here pass "ErrorLog", which gives
        /// ErrorLogErrorLog_&lt;yyyyMMdd&gt;.log. A write that overlaps another writer, such as the
        /// AsyncCallback thread, can fail to open the file and is silently dropped.
        /// </summary>
        public void TraceError(string filename, string strLog)
        {
            try
            {
                GC.Collect();
                string FileLogLocation = ConfigurationManager.AppSettings["ErrorLogPath"].ToString() + "\\";
                string logLine = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fffffff");
                string fileDate = System.DateTime.Now.ToString("yyyyMMdd");
                fileDate = filename + "ErrorLog_" + fileDate.Replace("/", "");
                GC.Collect();

                if (!Directory.Exists(FileLogLocation))
                {
                    Directory.CreateDirectory(FileLogLocation);
                }
                GC.Collect();
                string logpath = FileLogLocation + "/" + fileDate + ".log";
                if (!File.Exists(logpath))
                {
                    File.Create(logpath).Close();
                }
                GC.Collect();
                StreamWriter swer = File.AppendText(logpath);
                GC.Collect();
                if (strLog != string.Empty)
                {
                    swer.WriteLine(logLine + " : " + strLog);
                }
                else
                {
                    swer.WriteLine(" ");
                }
                swer.Flush();
                swer.Close();
                swer = null;
                GC.Collect();
            }
            catch
            {
            }
            finally
            {
            }
        }
    }
}
