using System;
using System.Data;
using System.Data.Common;

namespace Manager
{
    /// <summary>
    /// Holds one connection and at most one current transaction. Callers pair BeginTransaction with
    /// CommitTransaction or UnCommitTransaction.
    /// </summary>
    public class DBAccess
    {
        #region Propriedades Acessórias
        private DbConnection myConnection;
        private DbTransaction myTransaction;
        #endregion

        #region Construtores
        public DBAccess(DbConnection myConnection)
        {
            #region Lógica
            this.myConnection = myConnection;
            #endregion
        }
        #endregion

        #region métodos
        /// <summary>
        /// Abre a conexão, se estiver fechada, e inicia uma transação nela.
        /// </summary>
        public void BeginTransaction()
        {
            #region Lógica
            // Opens only when Closed, so a connection the caller already opened is reused as it
            // is.
            if (myConnection.State == ConnectionState.Closed) myConnection.Open();
            myTransaction = myConnection.BeginTransaction();
            #endregion
        }

        /// <summary>
        /// Executa o comando dentro da transação aberta.
        /// </summary>
        /// <param name="comando">Comando SQL; @p0, @p1... marcam os valores</param>
        /// <param name="valores">Valores dos parâmetros @p0, @p1..., na ordem</param>
        /// <exception cref="InvalidOperationException">O banco de dados recusou o comando</exception>
        public void ExecCmd(string comando, params object[] valores)
        {
            #region Lógica
            using (DbCommand myCommand = myConnection.CreateCommand())
            {
                // Binds the command to the transaction begun last. Before BeginTransaction this is
                // null.
                myCommand.Transaction = myTransaction;
                myCommand.CommandText = comando;
                for (int i = 0; i < valores.Length; i++)
                {
                    DbParameter myParameter = myCommand.CreateParameter();
                    // Names follow position: valores[0] binds @p0, valores[1] binds @p1.
                    // Placeholders and values are not checked against each other here.
                    myParameter.ParameterName = "@p" + i;
                    myParameter.Value = valores[i];
                    myCommand.Parameters.Add(myParameter);
                }
                try
                {
                    myCommand.ExecuteNonQuery();
                }
                catch (DbException ex)
                {
                    // Only DbException is wrapped, keeping the original as InnerException. Other
                    // exceptions pass through unchanged.
                    throw new InvalidOperationException(ex.Message, ex);
                }
            }
            #endregion
        }

        public void CommitTransaction()
        {
            #region Lógica
            // Requires BeginTransaction first, since myTransaction stays null until then.
            myTransaction.Commit();
            #endregion
        }

        public void UnCommitTransaction()
        {
            #region Lógica
            // The ?. turns rollback into a no-op when no transaction was begun, so it can run in a
            // catch even if BeginTransaction failed.
            myTransaction?.Rollback();
            #endregion
        }
        #endregion
    }
}
