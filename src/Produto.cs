/*
 * Holds a product's id, description, weight and quantity, and the constructor assigns each value
 * through its property setter. Setters that reject a value throw exceptions that carry this
 * instance's Erro object. The constructor catches those exceptions so the remaining values are
 * still assigned, then hands that same Erro back through its out parameter.
 */
namespace JalnoVo
{
    public class Produto
    {
        private int idProduto;
        private string descricao;
        private double peso;
        private double quantidade;
        /// <summary>
        /// Passed into every exception the setters throw, and returned through the constructor's
        /// out parameter.
        /// </summary>
        private Erro myErro = new Erro();


        public Produto(int IdProduto, string Descricao, double Peso, double Quantidade, out Erro myErro)
        {

            // A rejected value is swallowed here and construction continues; for example,
            // Quantidade 0 throws, is caught, and quantidade keeps its default of 0.
            try { this.IdProduto = IdProduto; }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }


            try { this.Descricao = Descricao; }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }


            try { this.Peso = Peso; }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }


            try { this.Quantidade = Quantidade; }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }

            // Assigned last, so the caller receives the object only after all four setters have
            // run.
            myErro = this.myErro;
        }

        public int IdProduto
        {
            get { return idProduto; }
            private set
            {
                idProduto = value;
            }
        }

        /// <summary>
        /// Obtém ou define a Descrição do Produto
        /// </summary>
        public string Descricao
        {
            get { return descricao; }
            private set
            {
                //Garantir que sempre tenha conteudo no campo.
                descricao = value;
                // Null and empty strings are rejected, but whitespace-only text such as " "
                // passes.
                if (value == null || value == string.Empty)
                {
                    string msgErro = "\n\nError: A descrição do produto  é Obrigatório";
                    throw new CampoObrigatorioException(msgErro, myErro);
                }

                descricao = value;
            }
        }
        public double Peso
        {
            get { return peso; }
            set
            {
                peso = value;

            }
        }
        /// <summary>
        /// Obtém ou define a Quantidade do Produto
        /// </summary>
        public double Quantidade
        {
            get { return quantidade; }
            set
            {
                string msgErro = "";

                // Only exactly zero is refused, so negative quantities are accepted. Outside the
                // constructor, this exception reaches the caller uncaught.
                if (value == 0)
                {
                    msgErro = "\n\nError: Quantidade do Produto Inválido ";
                    msgErro += "\n Quantidade do produto não pode ser igual a zero.";
                    throw new CampoObrigatorioException(msgErro, myErro);
                }
                quantidade = value;
            }
        }
    }
}
