/*
 * Runs caller code inside a database transaction, committing when it returns and rolling back when
 * it throws. The connection overloads require a closed connection: they open it, begin a
 * transaction, delegate to the transaction overloads and then close it. The transaction overloads
 * commit or roll back but leave the connection as found. The Action overloads reuse the Func ones
 * by returning a throwaway anonymous object.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DaldaVex.QueryTools
{
    public static class TransactionTools
    {
        public static TReturn UseTransaction<TReturn>(DbConnection connection, Func<DbTransaction, TReturn> run)
        {
            // Only a Closed connection is accepted, since this method owns both the open and the
            // close. An already open or busy connection throws ArgumentOutOfRangeException, and a
            // Broken one throws a plain Exception.
            switch(connection.State)
            {
                case ConnectionState.Open:
                case ConnectionState.Connecting:
                case ConnectionState.Open | ConnectionState.Connecting:
                case ConnectionState.Open | ConnectionState.Executing:
                case ConnectionState.Connecting | ConnectionState.Executing:
                case ConnectionState.Executing:
                case ConnectionState.Open | ConnectionState.Executing | ConnectionState.Connecting:
                    throw (new ArgumentOutOfRangeException());
                case ConnectionState.Closed:
                    connection.Open();
                    break;
                case ConnectionState.Broken:
                    throw (new Exception("Connection Broken"));
                case ConnectionState.Fetching:
                default:
                    throw (new ArgumentOutOfRangeException());
            }

            TReturn ret;
            try
            {
                // The using disposes the transaction after commit or rollback, before the finally
                // closes the connection.
                using(DbTransaction transaction = connection.BeginTransaction())
                {
                    ret = UseTransaction(transaction, run);
                }
            }
            finally
            {
                // Close runs on success and when run or the commit throws, so the connection
                // opened here is always closed.
                connection.Close();
            }

            return (ret);
        }

        public static TReturn UseTransaction<TReturn>(DbTransaction transaction, Func<DbTransaction, TReturn> run)
        {
            try
            {
                // Commit sits inside the try, so a failing commit also triggers Rollback before
                // the original exception is rethrown with its stack intact.
                TReturn ret = run(transaction);
                transaction.Commit();
                return (ret);
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        public static void UseTransaction(DbConnection connection, Action<DbTransaction> run)
        {
            TransactionTools.UseTransaction(
                    connection: connection,
                    run: (DbTransaction transaction) =>
                    {
                        run(transaction);
                        return (new { });
                    }
                );
        }

        public static void UseTransaction(DbTransaction transaction, Action<DbTransaction> run)
        {
            TransactionTools.UseTransaction(
                    transaction: transaction,
                    run: (DbTransaction trx) =>
                    {
                        run(trx);
                        return (new { });
                    }
                );
        }
    }
}
