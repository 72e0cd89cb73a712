using System;


/// <summary>
/// this file has been created for all enums used by this class which means it's for global application 
/// </summary>
namespace DBConnecter
{
    /// <summary>
    /// Status values for a database-file check.
    /// </summary>
    public enum CreateDatabaseFile
    {
        Created,
        FileExists,
        Error,
        FileNotFound

    }

    /// <summary>
    /// Application Database Enum
    /// </summary>
    public enum ApplicationDB
    {
        /// <summary>
        /// DBExists and DBNotFound come from the file check, and DBError from an exception during
        /// that check.
        /// </summary>
        DBExists,
        DBNotFound,
        DBError,
        /// <summary>
        /// DBCreatedSuucessfully and DBErrorCreated are returned only by CreateNewDatabase.
        /// </summary>
        DBCreatedSuucessfully,
        DBErrorCreated
    }

    /// <summary>
    /// Database connection  with SqlServer
    /// </summary>
    public enum DBConnectionServer
    {
        /// <summary>
        /// Connection Successful
        /// </summary>
        DBConnectionSuccessfully,

        /// <summary>
        /// Error While Connection
        /// </summary>
        DBConnectionFaild,

        /// <summary>
        /// Invalid UserName or Password 
        /// </summary>
        DBAuthenticationError,

        /// <summary>
        /// Either UserName Or Password Is Null
        /// </summary>
        DBMissedUserNameORPassword,

        /// <summary>
        /// Any Other Error During Connection.
        /// </summary>
        DBUnknownConnectionError,

        /// <summary>
        /// Exception Error During Connection
        /// </summary>
        DBExceptionError,

        /// <summary>
        /// Database Connecton Time Out
        /// </summary>
        DBConnectionTimeOut,

        /// <summary>
        /// Database does not exist
        /// </summary>
        DBDatabaseNotFound,

        /// <summary>
        /// Database login credentials check
        /// </summary>
        DBLoginCredentialsCheck
    }
}
