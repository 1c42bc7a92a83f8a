/*
 * Seeds clients 1 and 2 with a direct command, builds three orders with products, prints the
 * errors collected for the third, then saves the first two through EncomendaControle over a
 * Manager that shares the same connection.
 */
using System;
using System.Collections.Generic;
using JalnoVo;
using Npgsql;

// Conexão a partir da configuração (scripts/banco.sh define SIGEP_CONEXAO).
NpgsqlConnection myConnection = new NpgsqlConnection(Environment.GetEnvironmentVariable("SIGEP_CONEXAO"));

// Os clientes 1 e 2 já existem no cadastro antes de um SAVE.
myConnection.Open();
// ON CONFLICT DO NOTHING lets the example run again without failing on clients already seeded.
new NpgsqlCommand("INSERT INTO Clt_cadCliente (IdCliente, Nome) VALUES (1, 'Cliente 1'), (2, 'Cliente 2') " +
                  "ON CONFLICT (IdCliente) DO NOTHING", myConnection).ExecuteNonQuery();
// Closing is harmless, since DBAccess.BeginTransaction reopens this same connection when its state
// is Closed.
myConnection.Close();

Erro myErro;
Encomenda primeira = new Encomenda(101, "SE000000001BR", "123.456.789-01", "João da Silva", "joao@exemplo.com.br", "", "João",
                                   "01310-100", "Av. Paulista", "1000", "Sala 3", "Bela Vista", "São Paulo", "(11) 3333-4444",
                                   "(11) 98765-4321", "", 1, out myErro);
primeira.ListaProdutos.Add(new Produto(10, "Caneca", 0.4, 2, out myErro));

Encomenda segunda = new Encomenda(102, "SE000000002BR", "12.345.678/0001-95", "Loja Azul Ltda", "compras@lojaazul.com.br", "", "Ana",
                                  "20040-020", "Rua da Assembleia", "10", "", "Centro", "Rio de Janeiro", "(21) 2222-3333",
                                  "", "", 2, out myErro);
segunda.ListaProdutos.Add(new Produto(11, "Camiseta", 0.2, 1, out myErro));

// A terceira tem um CEP com letras e nenhuma cidade.
Encomenda terceira = new Encomenda(103, "SE000000003BR", "987.654.321-00", "Pedro Souza", "pedro@exemplo.com.br", "", "",
                                   "0131A-100", "Rua B", "5", "", "", "", "", "", "", 3, out myErro);
// Each constructor overwrites myErro through its out parameter, so this count and text belong to
// the third order only.
Console.WriteLine("Erros da terceira encomenda (" + myErro.QtdeErros + "):" + myErro.Erros);

EncomendaControle myControle = new EncomendaControle(new Manager.Manager(myConnection));
Console.WriteLine();
// The third order is left out of the list, and the returned bool prints as True or False.
Console.WriteLine("Dados das duas primeiras salvos: " + myControle.SalvarDadosCliente(new List<Encomenda> { primeira, segunda }));
