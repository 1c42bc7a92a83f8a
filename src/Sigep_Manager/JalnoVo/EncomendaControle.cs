using System;
using System.Collections.Generic;
using System.Data.Common;

namespace JalnoVo
{
    /// <summary>
    /// Writes Encomenda data to the client, contact and address tables through the Manager's
    /// database access.
    /// </summary>
    public class EncomendaControle
    {
        #region Construtores
        Manager.Manager myManager;
        public EncomendaControle(Manager.Manager myManager)
        {
            #region Lógica
            this.myManager = myManager;
            #endregion
        }
        #endregion
        #region métodos
        /// <summary>
        /// Método que atualiza informações no CADASTRO do CLIENTE.
        /// </summary>
        /// <param name="listaEncomendas">Dados dos clientes</param>
        /// <returns>Confirmação ou Negativa do SAVE</returns>
        public bool SalvarDadosCliente(List<Encomenda> listaEncomendas)
        {
            #region Lógica
            // All rows go in one transaction. Any exception, including a null text field reaching
            // Length or Replace, rolls back the whole list and returns false without rethrowing.
            // An empty list commits nothing and returns true.
            try
            {
                myManager.MyDBAccess.BeginTransaction();
                foreach (Encomenda encAux in listaEncomendas)
                {
                    // A contact row is written only when both Contato and Telefone are non-empty;
                    // otherwise any existing contact is left as it is.
                    if ((encAux.Contato.Length > 0) && (encAux.Telefone.Length > 0))
                    {
                        // Ids of 0 and -1 both lead to an insert.
                        if (encAux.IdContato > 0)
                        {
                            // Text values are embedded with single quotes doubled. Telefone goes
                            // in as the @p0 parameter, as typed.
                            myManager.MyDBAccess.ExecCmd("UPDATE Clt_cadContatos " +
                                                         "SET Nome = '" + encAux.Contato.Replace("'", "''") + "', " +
                                                            "Telefone=@p0, " +
                                                            "Email='" + encAux.Email.Replace("'", "''") + "' " +
                                                         "WHERE IdContato = " + encAux.IdContato, encAux.Telefone);
                        }
                        else
                        {
                            myManager.MyDBAccess.ExecCmd("INSERT INTO Clt_cadContatos " +
                                                            "(IdCliente, Nome, Telefone, Email) " +
                                                            "VALUES(" + encAux.IdCliente.ToString() + ",'" + encAux.Contato.Replace("'", "''") + "',@p0,'" + encAux.Email.Replace("'", "''") + "')", encAux.Telefone);
                        }
                    }
                    
                    //Update ENDEREÇO
                    if (encAux.IdEndereco > 0)//Se existir Id, atualiza se não insere novo
                    {
                        // CEP is passed as @p0 with its punctuation, the same as on insert.
                        myManager.MyDBAccess.ExecCmd("UPDATE Clt_CadEnderecos " +
                                                                "SET CEP = @p0, " +
                                                                    "Endereco = '" + encAux.Logradouro.Replace("'", "''") + "', " +
                                                                    "Numero = '" + encAux.Numero.Replace("'", "''") + "', " +
                                                                    "Complemento = '" + encAux.Complemento.Replace("'", "''") + "', " +
                                                                    "Bairro = '" + encAux.Bairro.Replace("'", "''") + "', " +
                                                                    "Cidade = '" + encAux.Cidade.Replace("'", "''") + "' " +
                                                                "WHERE IdEndereco = " + encAux.IdEndereco, encAux.CEP);
                    }
                    else
                    {
                        // A new address always gets IdDescricaoEndereco 5.
                        myManager.MyDBAccess.ExecCmd("INSERT INTO Clt_CadEnderecos " +
                                                                "(IdCliente, IdDescricaoEndereco, CEP, Endereco, Numero, Complemento,Bairro, Cidade) " +
                                                            "VALUES(" + encAux.IdCliente.ToString() + ",5,@p0,'" + encAux.Logradouro.Replace("'", "''") + "','" + encAux.Numero.Replace("'", "''") + "','" + encAux.Complemento.Replace("'", "''") + "','" + encAux.Bairro.Replace("'", "''") + "','" + encAux.Cidade.Replace("'", "''") + "')", encAux.CEP);
                    }

                    //Update Cliente
                    if (encAux.IdCliente > 0) myManager.MyDBAccess.ExecCmd("UPDATE Clt_cadCliente " +
                                                           "SET Nome = '" + encAux.Nome.Replace("'", "''") + "', " +
                                                              "CPF = '" + encAux.CPF_CNPJ.Replace("'", "''") +
                                                           "' WHERE IdCliente=" + encAux.IdCliente);
                }
                // Reached only when every command above ran without throwing.
                myManager.MyDBAccess.CommitTransaction();
                return true;
            }
            catch (Exception)
            {
                myManager.MyDBAccess.UnCommitTransaction();
                return false;
            }
            #endregion
        }
        #endregion
    }
}
