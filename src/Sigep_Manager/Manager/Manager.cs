using System.Data.Common;

namespace Manager
{
    /// <summary>
    /// Builds its DBAccess once. Every MyDBAccess read returns that same instance, so its
    /// transaction is shared by all callers.
    /// </summary>
    public class Manager
    {
        #region Propriedades Acessórias
        private DBAccess myDBAccess;
        #endregion

        #region Construtores
        /// <summary>
        /// Cria o Manager sobre a conexão com o banco de dados da empresa.
        /// </summary>
        /// <param name="myConnection">Conexão entregue pelo chamador</param>
        public Manager(DbConnection myConnection)
        {
            #region Lógica
            myDBAccess = new DBAccess(myConnection);
            #endregion
        }
        #endregion

        public DBAccess MyDBAccess
        {
            get
            {
                return myDBAccess;
            }
        }
    }
}
