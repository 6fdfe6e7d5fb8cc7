using System;
using System.Data.SqlClient;

namespace SELVEVIA.Tools.LibUpdater
{
    /// <summary>
    /// Interface for update database
    /// </summary>
    public interface IUpdateDB : IDisposable
    {
        /// <summary>
        /// Prepare the database object for an update.
        /// </summary>
        /// <param name="connCatalog">a sql connection opened to Catalogo database</param>
        void Init(SqlConnection connCatalog);

        /// <summary>
        /// Execute a sql statement
        /// </summary>
        /// <param name="sqlCommandText">the statement text to execute</param>
        bool ExecuteSql(string sqlCommandText);

    }

}
