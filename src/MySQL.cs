/*
 * Wraps one SQL Server connection, command and data adapter for a WinForms program, plus static
 * helpers for time strings and for Gregorian and Persian dates. initialize reads server, database
 * and credentials from update.ini in the current directory, creating the file with a default
 * server if it is absent. It stores them in static fields and builds ConnectionString_, which the
 * parameterless Connect and CommandStoreImage use. Each query helper opens the connection itself
 * when it is closed and closes it again afterwards, but leaves an already open connection open for
 * the caller. Backup, attach and Restore run maintenance statements, the last two through ConnectM
 * against master, and report failures in message boxes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Globalization;

namespace UpDate
{
    /// <summary>
    /// Settings fields are static and shared by all instances, while Con, Cmd and Dad belong to
    /// each instance, so initialize on one instance changes the connection string that every other
    /// instance's Connect uses.
    /// </summary>
    sealed class MySQl
    {
        #region-----------------Variable
        public static string path1 = "C:\\Program Files\\Microsoft SQL Server\\MSSQL\\Backup\\";
        public static string path2 = "C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Backup\\";
        public static string path3 = "C:\\Program Files\\Microsoft SQL Server\\MSSQL.2\\MSSQL\\Backup\\";
        public static string path4 = "C:\\Program Files (x86)\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Backup\\";
        /// <summary>
        /// Defaults used until initialize reads update.ini; each one is overwritten only when the
        /// ini line has the matching field.
        /// </summary>
        public static string ServerName = "MyPC\\SQLEXPRESS";
        public static string DataBase = "UpDate";
        public static string username = "";
        public static string password = "";
        public static bool sql2000 = false;
        public static string ConnectionString_ = "";
        /// <summary>
        /// Reset to false at the start of every Connect overload and set true only in the failure
        /// cases their catch blocks check.
        /// </summary>
        public static bool ConError = false;

        /// <summary>
        /// Shared by the query helpers, so the CommandText, CommandType, timeout and parameters set
        /// by one call carry over to the next.
        /// </summary>
        public SqlConnection Con;
        public SqlCommand Cmd;
        public SqlDataAdapter Dad;
        /// <summary>
        /// When true, the parameterless Connect shows a message box on failure; the other overloads
        /// do not consult it.
        /// </summary>
        public static bool show_error = false;
        /// <summary>
        /// Appended only when no user name is configured; a user name or password replaces the
        /// whole connection string with an SQL login form that leaves it out.
        /// </summary>
        public string Security_Model = "Integrated Security=SSPI";
        /// <summary>
        /// Resolved against Environment.CurrentDirectory, so the file that is read depends on the
        /// process working directory.
        /// </summary>
        string ini_file = "update.ini";
        #endregion
        #region-----------------Con
        /// <summary>
        /// Wires Cmd to Con and Dad to Cmd, so every helper that uses the adapter or the command
        /// runs on this instance's single connection.
        /// </summary>
        public MySQl()
        {
            Con = new SqlConnection();
            Cmd = new SqlCommand();
            Dad = new SqlDataAdapter();
            Cmd.Connection = Con;
            Dad.SelectCommand = Cmd;
        }
        #endregion
        #region-----------------initialize
        /// <summary>
        /// Loads settings from the ini file and rebuilds the static ConnectionString_. When the
        /// file is missing and bCreateIni is true, it first writes one line naming this machine's
        /// SQLEXPRESS instance. Any exception returns false.
        /// </summary>
        public bool initialize(bool bCreateIni = true)
        {
            try
            {
                string path_ = Environment.CurrentDirectory;
                StreamReader sr;
                if (!File.Exists(path_ + "\\" + ini_file))
                {
                    if (bCreateIni)
                    {
                        try
                        {
                            // The handle returned by File.Create is closed before the StreamWriter
                            // opens the same path; otherwise it would keep the file locked.
                            File.Create(path_ + "\\" + ini_file).Close();
                            StreamWriter sw = new StreamWriter(path_ + "\\" + ini_file);
                            String line = "ServerName=" + Environment.MachineName + "\\SQLEXPRESS";
                            sw.WriteLine(line);
                            sw.Close();
                        }
                        catch
                        {
                            DialogResult dr = MessageBox.Show("Eroor creating ini file !");
                        }
                    }
                }
                if (File.Exists(path_ + "\\" + ini_file))
                {
                    sr = new StreamReader(path_ + "\\" + ini_file);
                    // Only the first line is read; an empty file yields an empty string, which
                    // splits into one piece and makes the method return false.
                    string line = sr.ReadLine() ?? "";
                    // Anything after the first tab is ignored, then the first field is split on
                    // '='. Example: "ServerName=PC\SQLEXPRESS=Stock=sa=pw" gives ServerName
                    // PC\SQLEXPRESS, DataBase Stock, username sa and password pw; the key before
                    // the first '=' is not checked.
                    string[] spl1 = line.Split('\t');
                    char[] splitchar = { '=' };
                    string[] spl2 = spl1[0].Split(splitchar);
                    // Returns before touching any setting, so the previous values and connection
                    // string stay as they were.
                    if (spl2.Length < 2)
                    {
                        sr.Close();
                        return false;
                    }
                    if (spl2.Length > 1)
                    {
                        ServerName = spl2[1];
                    }
                    if (spl2.Length > 2)
                    {
                        DataBase = spl2[2];
                    }
                    if (spl2.Length > 3)
                    {
                        username = spl2[3];
                    }
                    if (spl2.Length > 4)
                    {
                        password = spl2[4];
                    }
                    sr.Close();

                    // Three layers, each replacing the previous string: Windows authentication by
                    // default, a user id without a password when only username is set, and user id
                    // plus password with Trusted_Connection=False when password is set, which is
                    // used even if username is empty.
                    ConnectionString_ = "Data Source=" + ServerName + ";";
                    ConnectionString_ += "Initial Catalog = " + DataBase + ";";
                    ConnectionString_ += Security_Model;
                    if (username != "")
                    {
                        ConnectionString_ = "user id=" + username + ";";
                        ConnectionString_ += "Initial Catalog = " + DataBase + ";Data Source=" + ServerName;

                    }
                    if (password != "")
                    {
                        ConnectionString_ = "user id=" + username + ";";
                        ConnectionString_ += "password=" + password + ";";
                        ConnectionString_ += "Initial Catalog = " + DataBase + ";Data Source=" + ServerName + ";Trusted_Connection=False";
                    }
                    if (ServerName.ToLower() == ".sql.mdf")
                    {
                        ConnectionString_ = "AttachDbFilename=" + path_ + "\\Data\\update.sql.mdf";
                        ConnectionString_ += ";Persist Security Info=True;Integrated Security=SSPI";
                    }
                }
                // Also reached when the ini file is missing and could not be created; then the
                // earlier static settings and ConnectionString_ stay in effect.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
        #region-----------------Connect
        /// <summary>
        /// Opens Con with ConnectionString_ only when it is not already open, so repeated calls are
        /// harmless and an open connection keeps its current string. Until initialize has run on
        /// some instance, ConnectionString_ is empty and the call returns false.
        /// </summary>
        public bool Connect()
        {
            ConError = false;
            try
            {
                if (Con.State != System.Data.ConnectionState.Open)
                {
                    Con.ConnectionString = ConnectionString_;
                    Con.Open();
                }
                return true;
            }
            catch
            {
                // Only a connection left Closed after the failure shows the optional message and
                // sets ConError; any other state just returns false.
                if (Con.State == System.Data.ConnectionState.Closed)
                {
                    if (show_error)
                    {
                        DialogResult dr = MessageBox.Show("Check Connection Setting", "Eroor!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    ConError = true;
                    return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Builds the string with the same layering as initialize, but the password form has no
        /// Trusted_Connection entry and there is no .sql.mdf case. It always assigns and opens, so
        /// Con must be closed beforehand, or the assignment throws and false is returned.
        /// </summary>
        public bool Connect(string server_, string database_, string user, string pass)
        {
            try
            {
                ConError = false;
                string connectionString = "Data Source=" + server_ + ";";
                connectionString += "Initial Catalog = " + database_ + ";";
                connectionString += Security_Model;
                if (user != "")
                {
                    connectionString = "user id=" + user + ";";
                    connectionString += "Initial Catalog = " + database_ + ";Data Source=" + server_;

                }
                if (pass != "")
                {
                    connectionString = "user id=" + user + ";";
                    connectionString += "password=" + pass + ";";
                    connectionString += "Initial Catalog = " + database_ + ";Data Source=" + server_;
                }

                Con.ConnectionString = connectionString;
                Con.Open();
                return true;
            }
            catch
            {
                // The message and ConError happen only when Con is not Closed after the failure; a
                // failure that leaves it Closed returns false without a message.
                if (Con.State != System.Data.ConnectionState.Closed)
                {
                    DialogResult dr = MessageBox.Show("Check Connection Setting", "Eroor!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ConError = true;
                    return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Uses the given string exactly as passed; nothing is added to it or checked.
        /// </summary>
        public bool Connect(string connection_string)
        {
            try
            {
                ConError = false;
                Con.ConnectionString = connection_string;
                Con.Open();
                return true;
            }
            catch
            {
                if (Con.State != System.Data.ConnectionState.Closed)
                {
                    DialogResult dr = MessageBox.Show("Check Connection Setting", "Error!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ConError = true;
                    return false;
                }
                else
                    return false;

            }
        }
        /// <summary>
        /// Uses the ini credentials but with Initial Catalog master, so maintenance statements do
        /// not start inside the target database.
        /// </summary>
        public bool ConnectM()
        {
            try
            {
                ConError = false;
                string connectionString = "Data Source=" + ServerName + ";";
                connectionString += "Initial Catalog = master;" + Security_Model;
                if (username != "")
                {
                    connectionString = "user id=" + username + ";";
                    connectionString += "Initial Catalog = master;Data Source=" + ServerName;

                }
                if (password != "")
                {
                    connectionString = "user id=" + username + ";";
                    connectionString += "password=" + password + ";" + "Initial Catalog = master;Data Source=" + ServerName;
                }

                Con.ConnectionString = connectionString;
                Con.Open();
                return true;
            }
            catch (Exception E)
            {
                if (Con.State != System.Data.ConnectionState.Closed)
                {
                    DialogResult dr = MessageBox.Show("Check Connection Setting", "Eroor!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Shows the exception text as a second message after the generic one.
                    dr = MessageBox.Show(E.Message);
                    ConError = true;
                    return false;
                }
                else
                    return false;

            }
        }
        #endregion
        #region-----------------Bacic
        /// <summary>
        /// The btrans flag records whether this call opened the connection, so the finally block
        /// closes only a connection it opened and leaves a caller's open connection intact, even
        /// when Fill throws.
        /// </summary>
        public DataTable Select(string Sql)
        {
            bool btrans = false;
            if (Con.State != System.Data.ConnectionState.Open)
            {
                btrans = true;
                Connect();

            }
            DataTable Da = new DataTable();
            // A timeout of 0 lets the query run without limit; the value stays on Cmd for later
            // calls.
            Cmd.CommandTimeout = 0;
            Cmd.CommandText = Sql;
            try
            {
                int i = Dad.Fill(Da);
            }
            finally
            {
                if (btrans)
                {
                    Disconnect();
                }
            }

            return Da;
        }
        /// <summary>
        /// Same open-and-close pattern as Select, but fills a DataSet with a table named
        /// "DataSet_". The command timeout is left at whatever value Cmd already has.
        /// </summary>
        public DataSet Select_DataSet(string Sql)
        {
            bool btrans = false;
            if (Con.State != System.Data.ConnectionState.Open)
            {
                btrans = true;
                Connect();

            }

            DataSet ds = new DataSet();
            Cmd.CommandText = Sql;
            try
            {
                int i = Dad.Fill(ds, "DataSet_");
            }
            finally
            {
                if (btrans)
                {
                    Disconnect();
                }
            }

            return ds;
        }
        /// <summary>
        /// Runs Sql with ExecuteNonQuery on the shared command, opening and then closing the
        /// connection only when it was not already open.
        /// </summary>
        public void DoCommand(string Sql)
        {
            bool btrans = false;
            if (Con.State != System.Data.ConnectionState.Open)
            {
                btrans = true;
                Connect();


            }

            Cmd.CommandText = Sql;
            try
            {
                using (SqlCommand _Cmd = Cmd)
                {
                    int i = _Cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                if (btrans)
                {
                    Disconnect();
                }
            }
        }
        /// <summary>
        /// Like DoCommand, but returns ExecuteNonQuery's row count, which is -1 for statements
        /// other than INSERT, UPDATE and DELETE.
        /// </summary>
        public int intDoCommand(string Sql)
        {
            int returnValue = 0;
            bool btrans = false;
            if (Con.State != System.Data.ConnectionState.Open)
            {
                btrans = true;
                Connect();
            }
            Cmd.CommandText = Sql;
            try
            {
                using (SqlCommand _Cmd = Cmd)
                {
                    returnValue = _Cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                if (btrans)
                {
                    Disconnect();
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Starts a SQL Server Agent job by name by switching the shared command to the
        /// msdb.dbo.sp_start_job stored procedure.
        /// </summary>
        public void DoJob(string Job_Name)
        {
            bool btrans = false;
            if (Con.State != System.Data.ConnectionState.Open)
            {
                btrans = true;
                Connect();
            }
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.CommandText = "msdb.dbo.sp_start_job";
            SqlParameter param = Cmd.Parameters.AddWithValue("@job_name", Job_Name);
            try
            {
                using (SqlCommand _Cmd = Cmd)
                {
                    int i = _Cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                // Removing the parameter and restoring CommandType.Text here keeps the shared Cmd
                // usable by the text-based helpers afterwards, even when the call fails.
                Cmd.Parameters.Remove(param);
                Cmd.CommandType = CommandType.Text;
                if (btrans)
                {
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row as a string, or "" when the query yields no
        /// rows; a NULL value also becomes "" because DBNull converts to an empty string.
        /// </summary>
        public string DoCommand2(string Sql)
        {
            bool btrans = false;
            if (Con.State != System.Data.ConnectionState.Open)
            {
                btrans = true;
                Connect();
            }
            DataTable Da = new DataTable();
            Cmd.CommandText = Sql;
            try
            {
                int i = Dad.Fill(Da);
            }
            finally
            {
                if (btrans)
                {
                    Disconnect();
                }
            }


            if (Da.Rows.Count > 0)
                return Da.Rows[0][0].ToString();
            else
                return "";
        }
        public void CommandStoreImage(string Sql, string column, byte[] imageData)
        {
            using (SqlConnection sqlCon = new SqlConnection(ConnectionString_))
            using (SqlCommand cmd = new SqlCommand(Sql, sqlCon))
            {
                SqlParameter pic = cmd.Parameters.Add(new SqlParameter(column, imageData));
                sqlCon.Open();

                int Returnvalue = cmd.ExecuteNonQuery();
                sqlCon.Close();
            }
        }
        /// <summary>
        /// Closes Con; the connection object and its string remain, so Connect can reopen it.
        /// </summary>
        public void Disconnect()
        {
            Con.Close();
        }
        #endregion
        #region-----------------Backup
        /// <summary>
        /// Reloads the ini settings, connects, and writes a full backup of DataBase to path, which
        /// the server resolves on its own disk. The timeout is set to 0 before DoCommand so a long
        /// backup is not cut off. Errors appear in a message box and return false.
        /// </summary>
        public bool Backup(string path)
        {
            try
            {
                initialize();
                Connect();
                // SqlIdentifier brackets the database name and SqlLiteral doubles quotes in the
                // path, so a ']' or a quote stays inside its token.
                string Sql = "BACKUP DATABASE " + SqlIdentifier(DataBase) + " TO DISK = '" + SqlLiteral(path) + "'";
                Cmd.CommandTimeout = 0;
                DoCommand(Sql);
                Disconnect();
                return true;
            }
            catch (Exception Eq)
            {
                DialogResult dr = MessageBox.Show(Eq.Message);
            }
            return false;
        }
        #endregion
        #region-----------------Attach
        /// <summary>
        /// Attaches DataBase from the files &lt;current
        /// directory&gt;\data\&lt;DataBase&gt;.sqlstore.mdf and .ldf through a master connection;
        /// with DataBase "UpDate" the data file is ...\data\UpDate.sqlstore.mdf. The server
        /// resolves these paths, which are built from the client's current directory.
        /// </summary>
        public bool attach()
        {
            try
            {
                ConnectM();
                string Sql = "sp_attach_db @dbname = N'" + SqlLiteral(DataBase);
                Sql += "',@filename1 =N'" + SqlLiteral(Environment.CurrentDirectory) + "\\data\\" + SqlLiteral(DataBase) + ".sqlstore.mdf'";
                Sql += ",@filename2 = N'" + SqlLiteral(Environment.CurrentDirectory) + "\\data\\" + SqlLiteral(DataBase) + ".sqlstore.ldf'";
                DoCommand(Sql);
                Disconnect();
                return true;
            }
            catch (Exception et)
            {
                DialogResult dr = MessageBox.Show(et.Message, "Error!!!");
                return false;
            }
        }
        #endregion
        #region-----------------Restore
        /// <summary>
        /// Disconnect comes first because ConnectM assigns a new connection string, which cannot be
        /// changed while Con is open. Connecting to master and issuing "use master" keeps this
        /// session off the database that RESTORE WITH REPLACE overwrites. STATS = 10 reports
        /// progress every 10 percent.
        /// </summary>
        public bool Restore(string path)
        {
            try
            {
                initialize();
                Disconnect();
                ConnectM();
                DoCommand("use master");
                Cmd.CommandTimeout = 0;
                DoCommand("restore database " + SqlIdentifier(DataBase) + " from disk='" + SqlLiteral(path) + "'WITH REPLACE, STATS = 10");
                Disconnect();
                return true;
            }
            catch (Exception ep)
            {
                DialogResult dr = MessageBox.Show(ep.Message);
            }
            // Reached only after an error; it closes whatever connection the failed steps left
            // open.
            Disconnect();
            return false;
        }
        #endregion
        #region-----------------Static
        /// <summary>
        /// Wraps a name as a bracketed identifier, doubling any ']' inside it; null becomes "[]".
        /// Example: a]b becomes [a]]b].
        /// </summary>
        private static string SqlIdentifier(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Doubles single quotes for use inside a '...' literal; null becomes empty. Example: it's
        /// becomes it''s.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        /// <summary>
        /// Shifts each UTF-16 code unit up by key; the char cast keeps only the low 16 bits, so
        /// values wrap around. Example: "AB" with key 3 gives "DE".
        /// </summary>
        public static string Encrypt(string s, int key)
        {
            char[] cs = s.ToCharArray();
            char[] Ecs = new char[cs.Length];
            int t;
            for (int i = 0; i < cs.Length; i++)
            {
                t = cs[i];
                t = t + key;
                Ecs[i] = (char)t;
            }
            string ss;
            ss = "";
            for (int i = 0; i < Ecs.Length; i++)
            {
                ss = ss + Ecs[i].ToString();
            }
            return ss;
        }
        /// <summary>
        /// Subtracts key from each code unit with the same 16-bit wrap, so Decrypt(Encrypt(s, k),
        /// k) returns s.
        /// </summary>
        public static string Decrypt(string s, int key)
        {
            char[] cs = s.ToCharArray();
            char[] Ecs = new char[cs.Length];
            int t;
            for (int i = 0; i < cs.Length; i++)
            {
                t = cs[i];
                t = t - key;
                Ecs[i] = (char)t;
            }
            string ss;
            ss = "";
            for (int i = 0; i < Ecs.Length; i++)
            {
                ss = ss + Ecs[i].ToString();
            }
            return ss;
        }
        #endregion
        #region-----------------Time
        /// <summary>
        /// Parses [-]H:MM into signed minutes: the hours are everything before the last three
        /// characters and the minutes are the last two. Example: "012:30" gives 750, "-012:30"
        /// gives -750 and ":05-" gives -5.
        /// </summary>
        public static int time_2_min(string HourMinute)
        {
            // Null, empty and the listed underscore masks count as no value. They become "--",
            // which is empty after the minus removal and yields 0.
            if (HourMinute == null || HourMinute == "" || HourMinute == "__:__" || HourMinute == "___:__"
                || HourMinute == "__:___" || HourMinute == "_:____" || HourMinute == "__:_" || HourMinute == "__:__:__"
                || HourMinute == "_:__:__" || HourMinute == "_:__")
                HourMinute = "--";
            bool minus_ = false;
            // A '-' at either end marks a negative value, matching both forms min_2_time writes;
            // every '-' is then removed.
            if (HourMinute[0] == '-' || HourMinute[HourMinute.Length - 1] == '-')
            {
                HourMinute = HourMinute.Replace("-", "");
                minus_ = true;
            }
            if (HourMinute == "")
                return 0;
            // The "0" prefix lets an empty hour part, as in ":05", parse as 0.
            int minute = Int32.Parse("0" + HourMinute.Substring(0, HourMinute.Length - 3)) * 60 + Int32.Parse(HourMinute.Substring(HourMinute.Length - 2, 2));
            if (minus_)
                return (-minute);
            else
                return minute;
        }
        /// <summary>
        /// Inverse of time_2_min. 0 gives "--", and less than an hour gives ":MM" with a trailing
        /// '-' when negative. Otherwise the hours are padded to three digits with a leading '-'
        /// when negative. Example: 750 gives "012:30", -5 gives ":05-".
        /// </summary>
        public static string min_2_time(int lenght)
        {
            if (lenght == 0)
                return "--";
            string Stime;
            string Stime2 = "";
            if (lenght < 0)
            {
                Stime2 = "-";
                lenght = -lenght;
            }
            int part = lenght % 60;
            Stime = part.ToString().PadLeft(2, '0');
            if (lenght < 60)
                return (":" + Stime + Stime2);
            part = lenght / 60;
            String Stime_ = part.ToString().PadLeft(3, '0');
            return (Stime2 + Stime_ + ":" + Stime);
        }
        /// <summary>
        /// Returns tmax_ minus tmin_ in minutes, which is negative when tmin_ is later. Example:
        /// "001:00" and "002:30" give 90.
        /// </summary>
        public static int time_mul(string tmin_, string tmax_)
        {
            int ts_ = time_2_min(tmin_);
            return (-ts_ + time_2_min(tmax_));
        }
        #endregion
        #region-----------------Date
        /// <summary>
        /// Converts a Gregorian date laid out as dd/mm/yyyy to a Persian date "yyyy/MM/dd". Only
        /// the character positions matter, so any separators work. Strings shorter than ten
        /// characters, non-numbers and invalid dates return "".
        /// </summary>
        public static string En2Fa_Date(string newen)
        {
            System.Globalization.GregorianCalendar pDate = new System.Globalization.GregorianCalendar();
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            try
            {
                System.DateTime dt = pDate.ToDateTime(
                    Int32.Parse(newen.Substring(6, 4)),
                    Int32.Parse(newen.Substring(3, 2)),
                    Int32.Parse(newen.Substring(0, 2)),
                    12, 1, 1, 1);
                string m, d;
                int i = pc.GetMonth(dt);
                m = i.ToString();
                i = pc.GetDayOfMonth(dt);
                d = i.ToString();
                i = pc.GetYear(dt);
                string output;
                output = i.ToString();
                output += "/";
                output += m.PadLeft(2, '0');
                output += "/";
                output += d.PadLeft(2, '0');
                return output;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Same conversion from a numeric Gregorian year, month and day; invalid combinations
        /// return "".
        /// </summary>
        public static string En2Fa_Date(int y, int m, int d)
        {
            System.Globalization.GregorianCalendar pDate = new System.Globalization.GregorianCalendar();

            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            try
            {
                System.DateTime dt = pDate.ToDateTime(y, m, d, 12, 1, 1, 1);
                string mm, dd;
                int i = pc.GetMonth(dt);
                mm = i.ToString();
                i = pc.GetDayOfMonth(dt);
                dd = i.ToString();
                i = pc.GetYear(dt);
                string output;
                output = i.ToString();
                output += "/";
                output += mm.PadLeft(2, '0');
                output += "/";
                output += dd.PadLeft(2, '0');
                return output;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Reads a Persian date from the dd/mm/yyyy positions and returns its Gregorian form as
        /// "dd/MM/yyyy", or "" when it cannot be parsed or does not exist in the Persian calendar.
        /// </summary>
        public static string Fa2En_Date(string date)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            try
            {
                System.DateTime dt = pc.ToDateTime(
                      Int32.Parse(date.Substring(6, 4)),
                      Int32.Parse(date.Substring(3, 2)),
                      Int32.Parse(date.Substring(0, 2)),
                      12, 1, 1, 1);
                string[] spl = { "", "", "" };
                int i = dt.Day;
                spl[0] = i.ToString().PadLeft(2, '0');
                spl[0] += "/";

                i = dt.Month;
                spl[0] += i.ToString().PadLeft(2, '0');
                spl[0] += "/";
                i = dt.Year;
                spl[0] += i.ToString().PadLeft(2, '0');
                return spl[0];
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// True when the dd/mm/yyyy positions hold a day that exists in the Persian calendar; for
        /// example, day 31 is accepted only in the first six months. Any parse or range failure
        /// returns false.
        /// </summary>
        public static bool CheckDate(string date)
        {
            System.Globalization.GregorianCalendar pDate = new System.Globalization.GregorianCalendar();
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            try
            {
                string y = date.Substring(6, 4);
                string m = date.Substring(3, 2);
                string d = date.Substring(0, 2);
                System.DateTime dt = pc.ToDateTime(Int32.Parse(y), Int32.Parse(m), Int32.Parse(d), 12, 1, 1, 1);
                string value = dt.ToString();

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

    }
}
