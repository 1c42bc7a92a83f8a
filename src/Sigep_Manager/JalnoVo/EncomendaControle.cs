using System;
using System.Collections.Generic;
using System.Data.Common;

namespace JalnoVo
{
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
            try
            {
                myManager.MyDBAccess.BeginTransaction();
                foreach (Encomenda encAux in listaEncomendas)
                {
                    if ((encAux.Contato.ToString().Length > 0) && (encAux.Telefone.ToString().Length > 0))
                    {
                        if (encAux.IdContato > 0)
                        {
                            myManager.MyDBAccess.ExecCmd("UPDATE Clt_cadContatos " +
                                                         "SET Nome = '" + encAux.Contato.ToString().Replace("'", "''") + "', " +
                                                            "Telefone=@p0, " +
                                                            "Email='" + encAux.Email.ToString().Replace("'", "''") + "' " +
                                                         "WHERE IdContato = " + encAux.IdContato, encAux.Telefone.ToString());
                        }
                        else
                        {
                            myManager.MyDBAccess.ExecCmd("INSERT INTO Clt_cadContatos " +
                                                            "(IdCliente, Nome, Telefone, Email) " +
                                                            "VALUES(" + encAux.IdCliente.ToString() + ",'" + encAux.Contato.ToString().Replace("'", "''") + "',@p0,'" + encAux.Email.ToString().Replace("'", "''") + "')", encAux.Telefone.ToString());
                        }
                    }
                    
                    //Update ENDEREÇO
                    if (encAux.IdEndereco > 0)//Se existir Id, atualiza se não insere novo
                    {
                        myManager.MyDBAccess.ExecCmd("UPDATE Clt_CadEnderecos " +
                                                                "SET CEP = @p0, " +
                                                                    "Endereco = '" + encAux.Logradouro.ToString().Replace("'", "''") + "', " +
                                                                    "Numero = '" + encAux.Numero.ToString().Replace("'", "''") + "', " +
                                                                    "Complemento = '" + encAux.Complemento.ToString().Replace("'", "''") + "', " +
                                                                    "Bairro = '" + encAux.Bairro.ToString().Replace("'", "''") + "', " +
                                                                    "Cidade = '" + encAux.Cidade.ToString().Replace("'", "''") + "' " +
                                                                "WHERE IdEndereco = " + encAux.IdEndereco, encAux.CEP.ToString());
                    }
                    else
                    {
                        myManager.MyDBAccess.ExecCmd("INSERT INTO Clt_CadEnderecos " +
                                                                "(IdCliente, IdDescricaoEndereco, CEP, Endereco, Numero, Complemento,Bairro, Cidade) " +
                                                            "VALUES(" + encAux.IdCliente.ToString() + ",5,@p0,'" + encAux.Logradouro.ToString().Replace("'", "''") + "','" + encAux.Numero.ToString().Replace("'", "''") + "','" + encAux.Complemento.ToString().Replace("'", "''") + "','" + encAux.Bairro.ToString().Replace("'", "''") + "','" + encAux.Cidade.ToString().Replace("'", "''") + "')", encAux.CEP.ToString());
                    }

                    //Update Cliente
                    if (encAux.IdCliente > 0) myManager.MyDBAccess.ExecCmd("UPDATE Clt_cadCliente " +
                                                           "SET Nome = '" + encAux.Nome.ToString().Replace("'", "''") + "', " +
                                                              "CPF = '" + encAux.CPF_CNPJ.ToString().Replace("'", "''") +
                                                           "' WHERE IdCliente=" + encAux.IdCliente);
                }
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
