/*
 * Unit tests for the order and product constructors, which report bad input through an out Erro
 * with a count, messages and the client ids involved. Rejected fields stay unset while valid ones
 * are kept. Nova builds a fixed valid order in which only the client, address and contact ids and
 * the contact name vary, and the database tests reuse it.
 */
using JalnoVo;
using Xunit;

namespace Sigep_Manager.Tests
{
    public class EncomendaTests
    {
        /// <summary>
        /// Uses the overload that also takes address and contact ids.
        /// </summary>
        internal static Encomenda Nova(int IdCliente, int IdEndereco, int IdContato, string Contato)
        {
            Erro myErro;
            return new Encomenda(1, "SE123BR", "12.345.678/0001-95", "Loja Azul", "compras@lojaazul.com.br", "", Contato,
                                 "01310-100", "Av. Paulista", "1000", "", "Bela Vista", "São Paulo", "(11) 3333-4444", "11987654321", "",
                                 IdCliente, IdEndereco, IdContato, out myErro);
        }

        [Fact]
        public void EncomendaValidaGuardaOsCamposSemErro()
        {
            Erro myErro;
            Encomenda enc = new Encomenda(1, "SE123BR", "123.456.789-01", "João da Silva", "joao@exemplo.com.br", "Recepção", "João",
                                          "01310-100", "Av. Paulista", "1000", "Sala 3", "Bela Vista", "São Paulo", "(11) 3333-4444",
                                          "(11) 98765-4321", "(11) 3333-5555", 7, out myErro);

            Assert.Equal(0, myErro.QtdeErros);
            Assert.Equal("", myErro.Erros);
            Assert.Equal("123.456.789-01", enc.CPF_CNPJ);
            Assert.Equal("01310-100", enc.CEP);
            Assert.Equal("(11) 98765-4321", enc.Celular);
            Assert.Equal("(11) 3333-5555", enc.Fax);
            // The overload without address and contact ids is expected to leave both at -1.
            Assert.Equal(-1, enc.IdEndereco);
            Assert.Equal(-1, enc.IdContato);
        }

        [Fact]
        public void CampoLongoDeTipoInvalidoOuVazioVaiParaOErroEOsOutrosFicam()
        {
            Erro myErro;
            // Three fields break a rule: the 51-character name exceeds the 50 limit, the CEP holds
            // a letter and the city is empty. The other empty strings are expected not to count as
            // errors.
            Encomenda enc = new Encomenda(1, "", "123.456.789-01", new string('N', 51), "", "", "", "0131A-100", "Rua A", "10",
                                          "", "", "", "", "", "", 7, 3, 4, out myErro);

            Assert.Equal(3, myErro.QtdeErros);
            Assert.Contains("O campo Nome  deve conter no máximo 50 caracteres", myErro.Erros);
            Assert.Contains("O campo CEP é inválido", myErro.Erros);
            Assert.Contains("O campo Cidade não pode ser vazio", myErro.Erros);
            // Three errors from one order still record client 7 only once.
            Assert.Equal(new[] { 7 }, myErro.IdClientesErro);
            // The rejected name stays null, while the valid document and street are kept.
            Assert.Null(enc.Nome);
            Assert.Equal("123.456.789-01", enc.CPF_CNPJ);
            Assert.Equal("Rua A", enc.Logradouro);
            Assert.Equal(3, enc.IdEndereco);

            myErro.Clear();
            Assert.Equal(0, myErro.QtdeErros);
            Assert.Equal("", myErro.Erros);
            Assert.Empty(myErro.IdClientesErro);
        }

        [Fact]
        public void ProdutoValidoEntraNaEncomenda()
        {
            Erro myErro;
            Produto produto = new Produto(10, "Caneca", 0.4, 2, out myErro);
            Encomenda enc = Nova(7, -1, -1, "Maria");
            enc.ListaProdutos.Add(produto);

            Assert.Equal(0, myErro.QtdeErros);
            Assert.Equal("Caneca", produto.Descricao);
            Assert.Equal(2, produto.Quantidade);
            Assert.Same(produto, Assert.Single(enc.ListaProdutos));
        }

        [Fact]
        public void ProdutoSemDescricaoOuComQuantidadeZeroVaiParaOErro()
        {
            Erro myErro;
            Produto produto = new Produto(10, "", 0.4, 0, out myErro);

            // The empty description and the zero quantity give two errors, and the valid weight is
            // still stored.
            Assert.Equal(2, myErro.QtdeErros);
            Assert.Contains("A descrição do produto  é Obrigatório", myErro.Erros);
            Assert.Contains("Quantidade do produto não pode ser igual a zero", myErro.Erros);
            Assert.Equal(0.4, produto.Peso);
        }
    }
}
