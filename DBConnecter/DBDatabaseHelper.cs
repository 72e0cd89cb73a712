/*
 * Keeps a local SQLite file with two tables: a connection history and a user-settings table whose
 * first row, UserID 1, holds this machine's settings. The constructor looks for the file and, only
 * when it is missing, creates it, creates both tables and inserts that settings row from machine
 * information and the current culture; if any step fails, it deletes the new file and rethrows.
 * Every other method builds its own connection from the file name, runs one statement, and closes
 * the connection and disposes the command in its finally block. The update methods and the
 * registration check all target UserID 1, which is the row the constructor inserted into the fresh
 * table. Errors are logged and then rethrown, except that CreateNewDatabase returns a status and
 * CheckUserRegisterFullNameAndEmail returns null.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Data.SQLite;
using System.Globalization;
using Logger_Handdler;
using MachineInformation;


namespace DBConnecter
{
    /// <summary>
    /// Each public method opens and closes its own connection, so an instance holds no open handle
    /// between calls and can be kept for as long as the caller likes.
    /// </summary>
    public class DBDatabaseHelper
    {
        /// <summary>
        /// Replaced by every method with a new command and disposed in that method's finally block,
        /// so between calls it only refers to the last, already disposed command.
        /// </summary>
        private System.Data.SQLite.SQLiteCommand objSQLiteCommand;

        /// <summary>
        /// Created afresh by every method from sDatabaseFile and closed in that method's finally
        /// block; it is never kept open across calls.
        /// </summary>
        private System.Data.SQLite.SQLiteConnection objSQLiteConnection;

        /// <summary>
        /// Set only by CheckUserRegisterFullNameAndEmail and left in place after that call.
        /// </summary>
        private System.Data.SQLite.SQLiteDataAdapter objSQLiteDataAdapter;

        /// <summary>
        /// create string db empty structure
        /// </summary>
        private string sDBStringStructure { get; set; }

        /// <summary>
        /// The SQLite database file, in the current directory
        /// </summary>
        private string sDatabaseFile = "DBMyRouter.s3db";

        /// <summary>
        /// trying to connect database file to known the status of connection
        /// flag connected to the database file: true exists, false: null or read error
        /// </summary>
        public DBDatabaseHelper()
        {
            // Records whether this constructor created the file, so the catch block deletes only a
            // file made here and never one that already existed.
            bool bNewFile = false;
            try
            {
                // CheckDBExists returns DBExists, DBNotFound or DBError, and only DBNotFound runs
                // setup; an existing file is used as it is, without checking that its tables are
                // present.
                if (CheckDBExists() == ApplicationDB.DBNotFound)
                {
                    ///create file to install structures for databases 
                    System.Data.SQLite.SQLiteConnection.CreateFile(sDatabaseFile);
                    // Set right after CreateFile succeeds; if CreateFile itself throws, there is
                    // no new file to remove.
                    bNewFile = true;
                    ///create all of tables related to the application
                    if (CreateNewDatabase() != ApplicationDB.DBCreatedSuucessfully)
                        throw new InvalidOperationException("The tables of " + sDatabaseFile + " could not be created.");

                    /// 1) Create User Default setting 
                    /// 
                    ///advance get computer information 
                    InsertNewSetting(MachineInformation.GetMachineInformation.ArrGeneralMachineInformation()[1].ToString(),
                                     MachineInformation.GetMachineInformation.sListGetMacAddressAndMachineName(),
                                     MachineInformation.GetMachineInformation.ArrGeneralMachineInformation()[3].ToString(),
                                     System.Globalization.CultureInfo.CurrentCulture.Name);

               }
            }
            catch (Exception ex)
            {
                ///Write Log file if there is an error
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                                        "DBConnecter -+++++(Constructor)+++++",
                                                        ex.Message,
                                                        ex.StackTrace);
                // Any failure during first-run setup is logged and then rethrown, so the helper is
                // never handed back half-built. The file that this setup created is removed, so
                // the next start runs setup again.
                if (bNewFile)
                    File.Delete(sDatabaseFile);
                // The constructor does not end normally after a failure, so the caller never
                // receives an instance over a missing or half-built database.
                throw ex;
            }
        }


        /// <summary>
        /// Check if the database file has been installed for Database Connecter 
        /// </summary>
        /// <returns>the paramter of DBFileNotFOund</returns>
        private ApplicationDB CheckDBExists()
        {
            // sDatabaseFile is a relative name, so it resolves against the process's current
            // directory; started from another directory, the helper finds no file there and runs
            // first-run setup again.
            try
            {
                //check if files exits on your device 
                if (File.Exists(sDatabaseFile))
                {
                    return ApplicationDB.DBExists;
                }
                else
                {
                    return ApplicationDB.DBNotFound;
                }
            }
            catch (Exception ex)
            {
                ///Write Log file if there is an error
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                                        "DBConnecter -+++++(CheckDBExists)+++++",
                                                        ex.Message,
                                                        ex.StackTrace);
                // DBError is neither DBNotFound nor a success, so the constructor skips setup in
                // this case and does not throw.
                return ApplicationDB.DBError;
            }

        }


        /// <summary>
        /// Create database file if not found in a current directory
        /// </summary>
        /// <returns>the status of database table has been created successfully</returns>
        private ApplicationDB CreateNewDatabase()
        {
            try
            {

                ///arraylist database used to install in OR-database with sqlite format.
                ArrayList arrData = new ArrayList();

                // History_ConnectStart defaults to CURRENT_TIMESTAMP, which SQLite stores as UTC
                // text such as "YYYY-MM-DD HH:MM:SS"; InsertNewHistory relies on this default and
                // supplies only the Wi-Fi name and card.
                string strQuery_TB_MyRouterHistory = "CREATE TABLE [TB_MyRouterHistory] ( " +
                                            @"[History_ID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, " +
                                            @"[History_WiFiName]  NVARCHAR(500)  NOT NULL, " +
                                            @"[History_NetworkCard] NVARCHAR(500)  NULL, " +
                                            @"[History_ConnectStart] TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL " +
                                            ");";

                // PC name, MAC address and machine info are NOT NULL, so the first-run insert must
                // supply them; full name and email start as NULL until UpdateUserInfo fills them.
                // SQLite uses type affinity, so the NVARCHAR lengths are not enforced.
                string strQuery_TB_UserSetting = "CREATE TABLE [TB_UserSetting] ( " +
                                            @"[UserID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, " +
                                            @"[UserFullname] NVARCHAR(500) NULL, " +
                                            @"[UserEmailAddress] NVARCHAR(500) NULL, " +
                                            @"[UserPCName] NVARCHAR(500)  NOT NULL, " +
                                            @"[UserMACAddress] NVARCHAR(5003)  NOT NULL, " +
                                            @"[UserMachineInfo] NVARCHAR(500)  NOT NULL, " +
                                            @"[UserLang] NVARCHAR(100)  NULL " +
                                            ");";


                // Each entry is a single statement, because the loop below runs them one at a time
                // with ExecuteNonQuery.
                arrData.Add(strQuery_TB_MyRouterHistory);
                arrData.Add(strQuery_TB_UserSetting);

                objSQLiteConnection = new System.Data.SQLite.SQLiteConnection("Data Source=" + sDatabaseFile + ";Version=3;");

                objSQLiteCommand = new System.Data.SQLite.SQLiteCommand();
                objSQLiteCommand.Connection = objSQLiteConnection;
                objSQLiteCommand.CommandType = CommandType.Text;


                // Both statements run on one open connection without a transaction, so if the
                // second fails, the first table stays in the file; the constructor then deletes
                // the whole file, so no partly built database is left behind.
                objSQLiteConnection.Open();
                for (int i = 0; i < arrData.Count; i++)
                {
                    objSQLiteCommand.CommandText = arrData[i].ToString();
                    objSQLiteCommand.ExecuteNonQuery();
                }


                // A status is returned rather than thrown, and the constructor turns anything
                // other than this value into an InvalidOperationException.
                return ApplicationDB.DBCreatedSuucessfully;
            }
            catch (Exception ex)
            {
                ///Write Log file if there is an error
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                                        "DBConnecter -+++++(CreateNewDatabase)+++++",
                                                        ex.Message,
                                                        ex.StackTrace);
                // Returning here still runs the finally block below, so the connection is closed
                // on the failure path as well.
                return ApplicationDB.DBErrorCreated;
            }
            finally
            {
                // Runs on both paths after the return value has been chosen, so no connection to
                // the file stays open after setup.
                objSQLiteConnection.Close();
                objSQLiteCommand.Dispose();
            }
        }


        /// <summary>
        /// Create new history every connect to the server by adding myrouter connection
        /// </summary>
        /// <param name="sHistory_WiFiName">Name of Wi-Fi that the user connected</param>
        /// <param name="sHistory_NetworkCard">Name of computer network card</param>
        public void InsertNewHistory(string sHistory_WiFiName, string sHistory_NetworkCard)
        {
            try
            {
                objSQLiteConnection = new System.Data.SQLite.SQLiteConnection("Data Source=" + sDatabaseFile + ";Version=3;");

                objSQLiteCommand = new System.Data.SQLite.SQLiteCommand();
                objSQLiteCommand.Connection = objSQLiteConnection;

                objSQLiteCommand.CommandType = CommandType.Text;
                // Only two columns are given; History_ID comes from AUTOINCREMENT and
                // History_ConnectStart from its default, so each call adds one row stamped with
                // the time of the insert.
                objSQLiteCommand.CommandText = "insert into TB_MyRouterHistory(History_WiFiName,History_NetworkCard)" +
                                               "values(@History_WiFiName,@History_NetworkCard)";
                // The values are bound as parameters, so names with quotes or other SQL characters
                // are stored literally. History_WiFiName is NOT NULL, so a missing name makes the
                // insert fail, and that error is logged and rethrown.
                objSQLiteCommand.Parameters.AddWithValue("@History_WiFiName", sHistory_WiFiName);
                objSQLiteCommand.Parameters.AddWithValue("@History_NetworkCard", sHistory_NetworkCard);

                objSQLiteConnection.Open();
                objSQLiteCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                ///Write Log file if there is an error
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                                        "DBConnecter -+++++(InsertNewHistory)+++++",
                                                        ex.Message,
                                                        ex.StackTrace);
                // The exception is logged here and then rethrown, so a caller that also logs it
                // records the same failure twice.
                throw ex;
            }
            finally
            {
                objSQLiteConnection.Close();
                objSQLiteCommand.Dispose();
            }
        }


        /// <summary>
        /// Get all records from the database
        /// </summary>
        /// <returns>the DataSet fromat of database</returns>
        public DataSet GetAllRecordes()
        {
            try
            {

                objSQLiteConnection = new System.Data.SQLite.SQLiteConnection("Data Source=" + sDatabaseFile + ";Version=3;");

                objSQLiteCommand = new System.Data.SQLite.SQLiteCommand();
                objSQLiteCommand.Connection = objSQLiteConnection;

                objSQLiteCommand.CommandType = CommandType.Text;
                objSQLiteCommand.CommandText = "select History_ID,History_WiFiName,History_NetworkCard,History_ConnectStart from TB_MyRouterHistory";

                // The connection is never opened here because Fill opens a closed connection
                // itself and closes it again when done.
                SQLiteDataAdapter da = new SQLiteDataAdapter(objSQLiteCommand);
                DataSet ds = new DataSet();
                // The rows are loaded into a table named TB_MyRouterHistory, which callers can
                // look up by that name. There is no ORDER BY, so row order is not guaranteed, and
                // an empty history yields that table with zero rows.
                da.Fill(ds, "TB_MyRouterHistory");

                return ds;

            }
            catch (Exception ex)
            {
                ///Write Log file if there is an error
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                                        "DBConnecter -+++++(GetAllRecordes)+++++",
                                                        ex.Message,
                                                        ex.StackTrace);
                throw ex;

            }
            finally
            {
                objSQLiteConnection.Close();
                objSQLiteCommand.Dispose();
            }


        }


        /// <summary>
        /// Delete all data in TB_MyRouterHistory
        /// </summary>
        private void DeleteHistoryData()
        {
            try
            {
                objSQLiteConnection = new System.Data.SQLite.SQLiteConnection("Data Source=" + sDatabaseFile + ";Version=3;");

                objSQLiteCommand = new System.Data.SQLite.SQLiteCommand();
                objSQLiteCommand.Connection = objSQLiteConnection;

                objSQLiteCommand.CommandType = CommandType.Text;
                // Removes every row but keeps the table; because the key uses AUTOINCREMENT,
                // SQLite keeps its counter, and new History_ID values continue above the highest
                // one used before.
                objSQLiteCommand.CommandText = "Delete from TB_MyRouterHistory";
                objSQLiteConnection.Open();
                objSQLiteCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                ///Write Log file if there is an error
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                                        "DBConnecter -+++++(DeleteHistoryData)+++++",
                                                        ex.Message,
                                                        ex.StackTrace);
                throw ex;

            }
            finally
            {
                objSQLiteConnection.Close();
                objSQLiteCommand.Dispose();
            }
        }

        /// <summary>
        /// Insert new setting
        /// </summary>
        public void InsertNewSetting(String sUserPCName,
                                     String sUserMACAddress,
                                     String sUserMachineInfo,
                                     String sUserLang)
        {
            try
            {
                objSQLiteConnection = new System.Data.SQLite.SQLiteConnection("Data Source=" + sDatabaseFile + ";Version=3;");

                objSQLiteCommand = new System.Data.SQLite.SQLiteCommand();
                objSQLiteCommand.Connection = objSQLiteConnection;

                objSQLiteCommand.CommandType = CommandType.Text;
                // Each call adds a new row. Only the first row in a fresh table gets UserID 1, and
                // the update and check methods read and write that row alone, so any later row is
                // never seen by them.
                objSQLiteCommand.CommandText = "insert into TB_UserSetting(UserPCName,UserMACAddress,UserMachineInfo,UserLang)" +
                                               "values(@UserPCName,@UserMACAddress,@UserMachineInfo,@UserLang)";

                // The four values map in order to the four columns in the statement; the first
                // three columns are NOT NULL, so those values must be present.
                objSQLiteCommand.Parameters.AddWithValue("@UserPCName", sUserPCName);
                objSQLiteCommand.Parameters.AddWithValue("@UserMACAddress", sUserMACAddress);
                objSQLiteCommand.Parameters.AddWithValue("@UserMachineInfo", sUserMachineInfo);
                objSQLiteCommand.Parameters.AddWithValue("@UserLang", sUserLang);

                objSQLiteConnection.Open();
                objSQLiteCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                ///Write Log file if there is an error
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                                        "DBConnecter -+++++(InsertNewSetting)+++++",
                                                        ex.Message,
                                                        ex.StackTrace);
                throw ex;
            }
            finally
            {
                objSQLiteConnection.Close();
                objSQLiteCommand.Dispose();
            }
        }

        /// <summary>
        /// Update current culture info
        /// </summary>
        /// <param name="sUserLang"></param>
        public void UpdateCustomUserLang(String sUserLang)
        {
            try
            {
                objSQLiteConnection = new System.Data.SQLite.SQLiteConnection("Data Source=" + sDatabaseFile + ";Version=3;");

                objSQLiteCommand = new System.Data.SQLite.SQLiteCommand();
                objSQLiteCommand.Connection = objSQLiteConnection;

                objSQLiteCommand.CommandType = CommandType.Text;
                // Targets the first-run settings row; if no row has UserID 1, the update changes
                // nothing and raises no error, because the affected-row count from ExecuteNonQuery
                // is ignored.
                objSQLiteCommand.CommandText = "update TB_UserSetting set UserLang=@UserLang where UserID=1 ";

                objSQLiteCommand.Parameters.AddWithValue("@UserLang", sUserLang);

                objSQLiteConnection.Open();
                objSQLiteCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                ///Write Log file if there is an error
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                                        "DBConnecter -+++++(UpdateCustomUserLang)+++++",
                                                        ex.Message,
                                                        ex.StackTrace);
                throw ex;
            }
            finally
            {
                objSQLiteConnection.Close();
                objSQLiteCommand.Dispose();
            }
        }



        /// <summary>
        /// update   user fullname and user email address 
        /// </summary>
        /// <param name="sUserFullName">Name of user</param>
        /// <param name="sUserEmailAddress">Email address</param>
        public void UpdateUserInfo(String sUserFullName, String sUserEmailAddress)
        {
            try
            {
                objSQLiteConnection = new System.Data.SQLite.SQLiteConnection("Data Source=" + sDatabaseFile + ";Version=3;");

                objSQLiteCommand = new System.Data.SQLite.SQLiteCommand();
                objSQLiteCommand.Connection = objSQLiteConnection;

                objSQLiteCommand.CommandType = CommandType.Text;
                // Writes both fields on the same fixed row as UpdateCustomUserLang;
                // CheckUserRegisterFullNameAndEmail later treats the user as registered only when
                // both are non-empty.
                objSQLiteCommand.CommandText = "update TB_UserSetting set UserFullname=@UserFullname , UserEmailAddress=@UserEmailAddress "+
                                               " where UserID=1 ";

                objSQLiteCommand.Parameters.AddWithValue("@UserFullname", sUserFullName);
                objSQLiteCommand.Parameters.AddWithValue("@UserEmailAddress", sUserEmailAddress);

                objSQLiteConnection.Open();
                objSQLiteCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                ///Write Log file if there is an error
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                                        "DBConnecter -+++++(UpdateUserInfo)+++++",
                                                        ex.Message,
                                                        ex.StackTrace);
                throw ex;
            }
            finally
            {
                objSQLiteConnection.Close();
                objSQLiteCommand.Dispose();
            }
        }



        /// <summary>
        /// Check user registration to the database
        /// </summary>
        /// <returns>the arraay list with flag that if user has been registered</returns>
        public ArrayList CheckUserRegisterFullNameAndEmail()
        {

            try
            {
                ArrayList arrData = new ArrayList();
                DataSet ds = new DataSet();

                objSQLiteConnection = new System.Data.SQLite.SQLiteConnection("Data Source=" + sDatabaseFile + ";Version=3;");

                objSQLiteCommand = new System.Data.SQLite.SQLiteCommand();
                objSQLiteCommand.Connection = objSQLiteConnection;

                objSQLiteCommand.CommandType = CommandType.Text;
                // The column order matters: item[0] below is UserFullname and item[1] is
                // UserEmailAddress.
                objSQLiteCommand.CommandText = "select UserFullname,UserEmailAddress from TB_UserSetting where UserID=1 ";

                objSQLiteDataAdapter = new SQLiteDataAdapter(objSQLiteCommand);
                // With no table name given, Fill adds a single table, read as Tables[0]; that
                // table exists even when no row matches, and it then has zero rows.
                objSQLiteDataAdapter.Fill(ds);

                // At most one row comes back, because UserID is the primary key, so the list holds
                // either nothing, one entry or three entries.
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    // A NULL column arrives as DBNull, whose ToString is empty, so a name set with
                    // the email still NULL gives ["false"].
                    if (String.IsNullOrEmpty(item[0].ToString()) || String.IsNullOrEmpty(item[1].ToString()))
                    {
                        arrData.Add("false");
                    }
                    else
                    {
                        // On success the list is ["true", full name, email], and callers read the
                        // name and email from indexes 1 and 2.
                        arrData.Add("true");
                        arrData.Add(item[0].ToString());
                        arrData.Add(item[1].ToString());
                    }

                }

               ds.Dispose();

                // An empty list means there is no row with UserID 1, which is different from
                // ["false"], where the row exists but is incomplete.
                return arrData;
            }
            catch (Exception ex)
            {
                ///Write Log file if there is an error
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                                        "DBConnecter -+++++(CheckUserRegisterFullNameAndEmail)+++++",
                                                        ex.Message,
                                                        ex.StackTrace);
                // Unlike the other methods, this one does not rethrow; callers must treat null as
                // a failed read, distinct from an empty or "false" result.
                return null;
            }
            finally
            {
                // The connection is closed here as well, even though Fill already closes a
                // connection it opened itself.
                objSQLiteConnection.Close();
                objSQLiteCommand.Dispose();
            }

        }
    }
}
