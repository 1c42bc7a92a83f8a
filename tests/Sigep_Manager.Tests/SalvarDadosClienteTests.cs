/*
 * Integration tests that save orders through EncomendaControle into PostgreSQL and then read the
 * tables back with plain SQL. Each test resets its own client ids with Prepara, calls Salva, which
 * builds a Manager on a fresh connection, and checks rows with Consulta, which opens a separate
 * connection for each query. The cases cover inserts, updates of rows whose ids are above zero,
 * and a rollback of the whole list when any order fails.
 */
using System;
using System.Collections.Generic;
using JalnoVo;
using Npgsql;
using Xunit;

namespace Sigep_Manager.Tests
{
    // Roda no banco PostgreSQL que scripts/banco.sh prepara (SIGEP_CONEXAO), com src/Sigep_Manager/Schema.sql.
    public class SalvarDadosClienteTests
    {
        private static readonly string conexao = Environment.GetEnvironmentVariable("SIGEP_CONEXAO");

        private static object Consulta(string sql)
        {
            using (NpgsqlConnection myConnection = new NpgsqlConnection(conexao))
            {
                myConnection.Open();
                using (NpgsqlCommand myCommand = new NpgsqlCommand(sql, myConnection))
                {
                    return myCommand.ExecuteScalar();
                }
            }
        }

        // Cada teste parte de clientes seus, sem contatos nem endereços.
        private static void Prepara(int IdCliente)
        {
            // Contacts and addresses are removed and the client is upserted as 'Antigo' with a
            // null CPF, so later asserts see only what the save wrote.
            Consulta("DELETE FROM Clt_cadContatos WHERE IdCliente = " + IdCliente + ";" +
                     "DELETE FROM Clt_CadEnderecos WHERE IdCliente = " + IdCliente + ";" +
                     "INSERT INTO Clt_cadCliente VALUES (" + IdCliente + ", 'Antigo', NULL) " +
                     "ON CONFLICT (IdCliente) DO UPDATE SET Nome = 'Antigo', CPF = NULL");
        }

        private static bool Salva(params Encomenda[] encomendas)
        {
            Manager.Manager myManager = new Manager.Manager(new NpgsqlConnection(conexao));
            return new EncomendaControle(myManager).SalvarDadosCliente(new List<Encomenda>(encomendas));
        }

        [Fact]
        public void SalvaContatoEnderecoENomeDoCliente()
        {
            Prepara(9101);
            Prepara(9102);

            Assert.True(Salva(EncomendaTests.Nova(9101, -1, -1, "Maria"), EncomendaTests.Nova(9102, -1, -1, "")));

            Assert.Equal("Maria|(11) 3333-4444|compras@lojaazul.com.br",
                         Consulta("SELECT Nome || '|' || Telefone || '|' || Email FROM Clt_cadContatos WHERE IdCliente = 9101"));
            // count(*) is bigint in PostgreSQL, hence 0L. No contact row is expected for the empty
            // contact name.
            Assert.Equal(0L, Consulta("SELECT count(*) FROM Clt_cadContatos WHERE IdCliente = 9102"));
            // concat_ws drops NULL arguments, so the empty slot between 1000 and Bela Vista means
            // the complement was stored as an empty string. A NULL would leave a single bar.
            Assert.Equal("5|01310-100|Av. Paulista|1000||Bela Vista|São Paulo",
                         Consulta("SELECT concat_ws('|', IdDescricaoEndereco, CEP, Endereco, Numero, Complemento, Bairro, Cidade) " +
                                  "FROM Clt_CadEnderecos WHERE IdCliente = 9102"));
            // The old name and the null CPF are expected to be replaced by the order's name and
            // CNPJ.
            Assert.Equal("Loja Azul|12.345.678/0001-95", Consulta("SELECT Nome || '|' || CPF FROM Clt_cadCliente WHERE IdCliente = 9101"));
        }

        [Fact]
        public void IdsMaioresQueZeroAtualizamEmVezDeInserir()
        {
            Prepara(9201);
            // RETURNING gives back the generated id, which is unboxed to int so it can be passed
            // to Nova as an existing id.
            int idContato = (int)Consulta("INSERT INTO Clt_cadContatos (IdCliente, Nome) VALUES (9201, 'Velho') RETURNING IdContato");
            int idEndereco = (int)Consulta("INSERT INTO Clt_CadEnderecos (IdCliente, CEP, Endereco, Numero, Cidade) " +
                                           "VALUES (9201, '00000-000', 'Rua Velha', '1', 'Santos') RETURNING IdEndereco");

            Assert.True(Salva(EncomendaTests.Nova(9201, idEndereco, idContato, "Maria")));

            // A count of 1 shows that the existing row was updated rather than a second row
            // inserted, and max just reads that row's value.
            Assert.Equal("1|Maria", Consulta("SELECT count(*) || '|' || max(Nome) FROM Clt_cadContatos WHERE IdCliente = 9201"));
            Assert.Equal("1|01310-100|Av. Paulista", Consulta("SELECT count(*) || '|' || max(CEP) || '|' || max(Endereco) " +
                                                              "FROM Clt_CadEnderecos WHERE IdCliente = 9201"));
        }

        [Fact]
        public void ComandoRecusadoDesfazAListaInteiraERetornaFalse()
        {
            Prepara(9301);
            // With client 9302 absent, the database refuses the second order's commands.
            Consulta("DELETE FROM Clt_cadCliente WHERE IdCliente = 9302");

            Assert.False(Salva(EncomendaTests.Nova(9301, -1, -1, "Maria"), EncomendaTests.Nova(9302, -1, -1, "Maria")));

            Assert.Equal(0L, Consulta("SELECT count(*) FROM Clt_cadContatos WHERE IdCliente = 9301"));
            Assert.Equal(0L, Consulta("SELECT count(*) FROM Clt_CadEnderecos WHERE IdCliente = 9301"));
            // Client 9301 must have no new rows and keep the name 'Antigo', which shows that the
            // first order's work was undone too.
            Assert.Equal("Antigo", Consulta("SELECT Nome FROM Clt_cadCliente WHERE IdCliente = 9301"));

            // Um telefone curto demais não é guardado (fica nulo): o SAVE falha fora do banco e também desfaz tudo.
            Erro myErro;
            Encomenda telefoneCurto = new Encomenda(1, "SE123BR", "", "Maria", "", "", "Maria", "01310-100", "Av. Paulista", "1000",
                                                    "", "", "São Paulo", "3333", "", "", 9301, out myErro);

            // This time the second order fails before reaching the database, and the first order's
            // address must still be undone.
            Assert.False(Salva(EncomendaTests.Nova(9301, -1, -1, "Maria"), telefoneCurto));

            Assert.Equal(0L, Consulta("SELECT count(*) FROM Clt_CadEnderecos WHERE IdCliente = 9301"));
        }
    }
}
