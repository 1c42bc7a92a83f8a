/*
 * Holds one shipment's recipient data, validating each text field as it is assigned: document,
 * name, contact and address fields, plus customer and record ids. Each public Valida method checks
 * a value and reports through an out TipoExcecao whether it passed, was badly sized, was
 * non-numeric or malformed, or was missing. Each private setter stores the value on success and
 * otherwise calls LancaExcecao, which throws the matching exception. Building one of those
 * exceptions already writes its message and the customer id into the Erro held by this object. So
 * the constructors swallow each such exception, go on field by field, and return that Erro through
 * their out parameter. A caller learns about every bad field at once by reading the returned Erro
 * instead of catching anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalnoVo
{
    /// <summary>
    /// A setter writes its backing field only when validation passes, so a field that failed keeps
    /// its previous value. After construction that is null, so check the returned Erro before
    /// relying on any field.
    /// </summary>
    public class Encomenda
    {
        #region Propriedade Acessoria
        /// <summary>
        /// Scratch slot filled by whichever Valida method a setter has just called. Each setter
        /// reads it immediately after its own call, so it carries no meaning between assignments.
        /// </summary>
        private TipoExcecao tipoExcecao;
        private String _Codigo;
        private String _CPF_CNPJ;
        private String _Nome;
        private String _Email;
        private String _Aos_Cuidados;
        private String _Contato;
        private String _CEP;
        private String _Logradouro;
        private String _Numero;
        private String _Complemento;
        private String _Bairro;
        private String _Cidade;
        private String _Telefone;
        private String _Celular;
        private String _Fax;
        private int _IdCliente;
        /// <summary>
        /// Always 2: only this initializer writes it, and Fixo exposes it without a setter.
        /// </summary>
        private int fixo = 2;
        /// <summary>
        /// The ids default to -1. The second constructor never sets IdEndereco or IdContato, so
        /// they keep this value there.
        /// </summary>
        private int _IdEndereco = -1;
        private int _IdContato = -1;
        private int _IdItemPOV = -1;
        /// <summary>
        /// Each instance starts with its own empty Erro. Exceptions raised by the setters record
        /// into whatever Erro this field holds at that moment, so replacing it through myErro
        /// redirects later errors.
        /// </summary>
        private Erro _myErro = new Erro();
        #endregion

        #region Construtores

        public Encomenda(int IdItemPOV, String Codigo, String CPF_CNPJ, String Nome, String Email, String Aos_Cuidados, String Contato, String CEP, String Logradouro, String Numero, String Complemento, String Bairro, String Cidade, String Telefone, String Celular, String Fax, int IdCliente, int IdEndereco, int IdContato, out Erro myErro)
        {
            // The ids come first because LancaExcecao passes IdCliente into each exception, which
            // stores it in myErro. A field validated before this point would report customer 0.
            this.IdCliente = IdCliente;
            this.IdContato = IdContato;
            this.IdEndereco = IdEndereco;
            this.IdItemPOV = IdItemPOV;

            // Each field has its own try, so one failure does not skip the fields after it. The
            // catch blocks can stay empty because the exception constructor has already logged the
            // message and IdCliente into myErro. For example, a 60-character Nome and a CEP of
            // "123" both end up in myErro.Erros, and construction still completes.
            try
            {
                this.Codigo = Codigo;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.CPF_CNPJ = CPF_CNPJ;   
            }
            catch(EstouroDeCaracteresException){}
            catch(TipoInvalidoException){}
            catch (CampoObrigatorioException) { }
            try
            {
                this.Nome = Nome;  
            }
            catch(EstouroDeCaracteresException){}
            catch(TipoInvalidoException){}
            catch (CampoObrigatorioException) { }
            try
            {
                this.Email = Email;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Aos_Cuidados = Aos_Cuidados;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Contato = Contato;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.CEP = CEP;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Logradouro = Logradouro;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Numero = Numero;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Complemento = Complemento;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Bairro = Bairro;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Cidade = Cidade;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Telefone = Telefone;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Celular = Celular;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Fax = Fax;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            // Hands back the same Erro instance the setters wrote into, so the caller reads
            // QtdeErros, Erros and IdClientesErro from it.
            myErro = this.myErro;
        }

        /// <summary>
        /// Same field-by-field validation as the full constructor, but without address and contact
        /// ids.
        /// </summary>
        public Encomenda(int IdItemPOV, String Codigo, String CPF_CNPJ, String Nome, String Email, String Aos_Cuidados, String Contato, String CEP, String Logradouro, String Numero, String Complemento, String Bairro, String Cidade, String Telefone, String Celular, String Fax, int IdCliente, out Erro myErro)
        {
            // IdCliente must be set before the field assignments below, for the same reason as in
            // the other constructor.
            this.IdCliente = IdCliente;
            this.IdItemPOV = IdItemPOV;

            try
            {
                this.Codigo = Codigo;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.CPF_CNPJ = CPF_CNPJ;   
            }
            catch(EstouroDeCaracteresException){}
            catch(TipoInvalidoException){}
            catch (CampoObrigatorioException) { }
            try
            {
                this.Nome = Nome;  
            }
            catch(EstouroDeCaracteresException){}
            catch(TipoInvalidoException){}
            catch (CampoObrigatorioException) { }
            try
            {
                this.Email = Email;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Aos_Cuidados = Aos_Cuidados;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Contato = Contato;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.CEP = CEP;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Logradouro = Logradouro;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Numero = Numero;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Complemento = Complemento;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Bairro = Bairro;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Cidade = Cidade;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Telefone = Telefone;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Celular = Celular;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            try
            {
                this.Fax = Fax;
            }
            catch (EstouroDeCaracteresException) { }
            catch (TipoInvalidoException) { }
            catch (CampoObrigatorioException) { }
            myErro = this.myErro;
        }
        /// <summary>
        /// Sets nothing: the text properties stay null, IdCliente is 0, the other ids are -1 and
        /// myErro is a fresh empty Erro.
        /// </summary>
        public Encomenda()
        {
            
        }

        #endregion


        public int Fixo
        {
            get
            {
                return fixo;
            }
        }
        /// <summary>
        /// Starts empty. The getter returns the list itself, so callers add products to it directly
        /// even though the setter is private.
        /// </summary>
        private List<Produto> listaProdutos = new List<Produto>();
        public List<Produto> ListaProdutos
        {
            get
            {
                return listaProdutos;
            }
            private set
            {
                listaProdutos = value;
            }
        }

        public String Codigo
        {
            get
            {
                return _Codigo;
            }

            private set
            {
                #region Logica
                // Codigo is not validated: null becomes an empty string, and any other value of
                // any length is stored as given.
                if (value == null) _Codigo = "";
                else _Codigo = value;
                #endregion
            }
        }

        public String CPF_CNPJ
        {
            get
            {
                return _CPF_CNPJ;
            }

            private set
            {
                #region Logica
                // On success the argument is stored as passed, punctuation included. The stripped
                // digit string exists only inside ValidaCPF_CNPJ.
                if (ValidaCPF_CNPJ(value, out tipoExcecao))
                {
                    _CPF_CNPJ = value;
                }
                else if (tipoExcecao == TipoExcecao.SemExcecao)
                {
                    _CPF_CNPJ = "";
                }
                else
                {
                    LancaExcecao(tipoExcecao, "CPF/CNPJ", "no máximo 14");
                }

                #endregion
            }
        }

        public String Nome
        {
            get
            {
                return _Nome;
            }

            private set
            {
                #region Logica
                // Nome is required: null or empty yields CampoObrigatorio, which LancaExcecao
                // turns into CampoObrigatorioException.
                if (ValidaNome(value, out tipoExcecao))
                {
                    _Nome = value;
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Nome", "no máximo 50");
                }
                #endregion
            }
        }

        public String Email
        {
            get
            {
                return _Email;
            }

            private set
            {
                #region Logica
                // ValidaEmail returns true for null and empty, so the setter stores the argument
                // unchanged in those cases.
                if (ValidaEmail(value, out tipoExcecao))
                {
                    _Email = value;
                }
                else if (tipoExcecao == TipoExcecao.SemExcecao)
                {
                    _Email = "";
                }
                else
                {
                    LancaExcecao(tipoExcecao, "E-Mail", "no máximo 50");
                }
                #endregion
            }
        }

        public String Aos_Cuidados
        {
            get
            {
                return _Aos_Cuidados;
            }

            private set
            {
                #region Logica
                // Only the 50-character limit applies here; null and empty pass.
                if (ValidaAosCuidados(value, out tipoExcecao))
                {
                    _Aos_Cuidados = value;
                }
                else if (tipoExcecao == TipoExcecao.SemExcecao)
                {
                    _Aos_Cuidados = "";
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Aos Cuidados", "no máximo 50");
                }
                #endregion
            }
        }

        public String Contato
        {
            get
            {
                return _Contato;
            }

            private set
            {
                #region Logica
                if (ValidaContato(value, out tipoExcecao))
                {
                    _Contato = value;
                }
                else if (tipoExcecao == TipoExcecao.SemExcecao)
                {
                    _Contato = "";
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Contato", "no máximo 50");
                }
                #endregion
            }
        }

        public String CEP
        {
            get
            {
                return _CEP;
            }

            private set
            {
                #region Logica
                // CEP is required and is stored as given, including any dot or hyphen. Only the
                // stripped form is checked.
                if (ValidaCEP(value, out tipoExcecao))
                {
                    _CEP = value;
                }
                else
                {
                    LancaExcecao(tipoExcecao, "CEP", "no máximo 8");
                }
                #endregion
            }
        }

        public String Logradouro
        {
            get
            {
                return _Logradouro;
            }

            private set
            {
                #region Logica
                if (ValidaLogradouro(value, out tipoExcecao))
                {
                    _Logradouro = value;
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Logradouro", "no máximo 50");
                }
                #endregion
            }
        }

        public String Numero
        {
            get
            {
                return _Numero;
            }

            private set
            {
                #region Logica
                // Numero is treated as text: any non-empty value of up to 6 characters passes, so
                // "12A" or "S/N" are accepted.
                if (ValidaNumero(value, out tipoExcecao))
                {
                    _Numero = value;
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Número", "no máximo 6");
                }
                #endregion
            }
        }

        public String Complemento
        {
            get
            {
                return _Complemento;
            }

            private set
            {
                #region Logica
                // Complemento allows 30 characters, fewer than the other optional text fields.
                if (ValidaComplemento(value, out tipoExcecao))
                {
                    _Complemento = value;
                }
                else if (tipoExcecao == TipoExcecao.SemExcecao)
                {
                    _Complemento = "";
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Complemento", "no máximo 30");
                }
                #endregion
            }
        }

        public String Bairro
        {
            get
            {
                return _Bairro;
            }

            private set
            {
                #region Logica
                if (ValidaBairro(value, out tipoExcecao))
                {
                    _Bairro = value;
                }
                else if (tipoExcecao == TipoExcecao.SemExcecao)
                {
                    _Bairro = "";
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Bairro", "no máximo 50");
                }
                #endregion
            }
        }

        public String Cidade
        {
            get
            {
                return _Cidade;
            }

            private set
            {
                #region Logica
                // Cidade is required, with a limit of 50 characters.
                if (ValidaCidade(value, out tipoExcecao))
                {
                    _Cidade = value;
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Cidade", "no máximo 50");
                }
                #endregion
            }
        }

        public String Telefone
        {
            get
            {
                return _Telefone;
            }

            private set
            {
                #region Logica
                // The stored phone keeps the caller's formatting, such as parentheses, spaces and
                // hyphens. Only the stripped copy inside ValidaTelefone is checked.
                if (ValidaTelefone(value, out tipoExcecao))
                {
                    _Telefone = value;
                }
                else if (tipoExcecao == TipoExcecao.SemExcecao)
                {
                    _Telefone = "";
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Telefone", "no máximo 18");
                }
                #endregion
            }
        }

        public String Celular
        {
            get
            {
                return _Celular;
            }

            private set
            {
                #region Logica
                // Celular and Fax follow the same rule: 10 or 11 characters after stripping, or
                // empty.
                if (ValidaCelular(value, out tipoExcecao))
                {
                    _Celular = value;
                }
                else if (tipoExcecao == TipoExcecao.SemExcecao)
                {
                    _Celular = "";
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Celular", "no máximo 11");
                }
                #endregion
            }
        }

        public String Fax
        {
            get
            {
                return _Fax;
            }

            private set
            {
                #region Logica
                if (ValidaFax(value, out tipoExcecao))
                {
                    _Fax = value;
                }
                else if (tipoExcecao == TipoExcecao.SemExcecao)
                {
                    _Fax = "";
                }
                else
                {
                    LancaExcecao(tipoExcecao, "Fax", "no máximo 11");
                }
                #endregion
            }
        }
        /// <summary>
        /// Only the constructors set IdCliente. It is the id attached to every error this object
        /// reports.
        /// </summary>
        public int IdCliente
        {
            get
            {
                return _IdCliente;
            }

            private set
            {
                #region Logica
                _IdCliente = value;
                #endregion
            }
        }

        /// <summary>
        /// IdContato, IdEndereco and IdItemPOV have public setters and accept any value without
        /// checks.
        /// </summary>
        public int IdContato
        {
            get
            {
                return _IdContato;
            }

            set
            {
                #region Logica
                _IdContato = value;
                #endregion
            }
        }

        public int IdEndereco
        {
            get
            {
                return _IdEndereco;
            }

            set
            {
               #region Lógica
               _IdEndereco = value;
               #endregion
            }
        }
        public int IdItemPOV
        {
            get
            {
                return _IdItemPOV;
            }

            set
            {
                #region Lógica
                _IdItemPOV = value;
                #endregion
            }
        }
        /// <summary>
        /// The public setter lets callers substitute an Erro, for example one shared by several
        /// Encomenda objects. The exceptions skip a message whose text is already present, and that
        /// text names only the field. So a shared Erro lists a repeated field error once, while
        /// IdClientesErro still gains each affected customer.
        /// </summary>
        public Erro myErro
        {
            get
            {
                return _myErro;
            }
            set
            {
                _myErro = value;
            }
        }

        /// <summary>
        /// Removes '.', '-' and '/', then accepts an empty result or a numeric one of exactly 11 or
        /// 14 characters. "123.456.789-09" becomes "12345678909", 11 characters, and passes.
        /// "12.345.678/0001-9" becomes 13 characters and fails with EstouroDeCaracteres. "abc"
        /// fails with TipoInvalido.
        /// </summary>
        public Boolean ValidaCPF_CNPJ(String CPF_CNPJ, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;
            if (CPF_CNPJ == null) CPF_CNPJ = "";
            string cpfnoSE = CPF_CNPJ.Replace(".", "").Replace("-", "").Replace("/", "");
            double cpfNum;
            // "Numeric" here means double.TryParse succeeds under the current culture, which is
            // looser than all-digits. The empty case is tested separately because TryParse rejects
            // an empty string.
            if (double.TryParse(cpfnoSE, out cpfNum) || cpfnoSE.Length == 0)
            {
                if (cpfnoSE.Count() == 11 || cpfnoSE.Count() == 14 || cpfnoSE.Count() == 0)
                {
                    result = true;
                }
                else
                {
                    tipoExcecao = TipoExcecao.EstouroDeCaracteres;
                }
            }
            else
            {
                tipoExcecao = TipoExcecao.TipoInvalido;
            }
            return result;
        }

        /// <summary>
        /// Null or empty is CampoObrigatorio. Up to 50 characters passes, and longer is
        /// EstouroDeCaracteres. A string of spaces counts as filled.
        /// </summary>
        public Boolean ValidaNome(String nome, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;
            if (nome != null && nome != "")
            {
                if (nome.Length <= 50)
                {
                    result = true;
                }
                else
                {
                    tipoExcecao = TipoExcecao.EstouroDeCaracteres;
                }
            }
            else
            {
                tipoExcecao = TipoExcecao.CampoObrigatorio;
            }
            return result;
        }

        /// <summary>
        /// Null or empty passes at once. Otherwise the length is checked before the syntax, so a
        /// 60-character address fails with EstouroDeCaracteres even if well formed. Bad syntax
        /// fails with TipoInvalido.
        /// </summary>
        public Boolean ValidaEmail(String email, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;
            if (email == null || email == "")
            {
                email = "";
                return true;
            }
            else
            {
                if (email.Length <= 50)
                {
                    if (IsValid(email) == true)
                    {
                        result = true;
                    }
                    else
                    {
                        tipoExcecao = TipoExcecao.TipoInvalido;
                    }
                }
                else
                {
                    tipoExcecao = TipoExcecao.EstouroDeCaracteres;
                }
                return result;

            }
        }

        /// <summary>
        /// Null is treated as empty for the length check, so this fails only above 50 characters,
        /// with EstouroDeCaracteres.
        /// </summary>
        public Boolean ValidaAosCuidados(String aosCuidados, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            if (aosCuidados == null) aosCuidados = "";
            tipoExcecao = TipoExcecao.SemExcecao;
            if (aosCuidados.Length <= 50)
            {
                result = true;
            }
            else
            {
                tipoExcecao = TipoExcecao.EstouroDeCaracteres;
            }
            return result;
        }

        /// <summary>
        /// Same rule as ValidaAosCuidados: optional, at most 50 characters.
        /// </summary>
        public Boolean ValidaContato(String contato, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;
            if (contato == null) contato = "";
            if (contato.Length <= 50)
            {
                result = true;
            }
            else
            {
                tipoExcecao = TipoExcecao.EstouroDeCaracteres;
            }
            return result;
        }

        /// <summary>
        /// Null or empty is CampoObrigatorio. Otherwise dots and hyphens are removed, and the rest
        /// must be numeric and exactly 8 characters. "01310-100" becomes "01310100" and passes.
        /// "1310-100" is 7 characters and fails with EstouroDeCaracteres, which here also covers
        /// values that are too short.
        /// </summary>
        public Boolean ValidaCEP(String cep, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;
            if (cep != null && cep != "")
            {
                cep = cep.Replace(".", "").Replace("-", "");
                double res;
                bool isNum = double.TryParse(cep, out res);

                if (isNum)
                {
                    if (cep.Count() == 8)
                    {
                        result = true;
                    }
                    else
                    {
                        tipoExcecao = TipoExcecao.EstouroDeCaracteres;
                    }
                }
                else
                {
                    tipoExcecao = TipoExcecao.TipoInvalido;
                }
            }
            else
            {
                tipoExcecao = TipoExcecao.CampoObrigatorio;
            }
            return result;
        }

        /// <summary>
        /// Required, with a limit of 50 characters.
        /// </summary>
        public Boolean ValidaLogradouro(String logradouro, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;
            if (logradouro != null && logradouro != "")
            {
                if (logradouro.Length <= 50)
                {
                    result = true;
                }
                else
                {
                    tipoExcecao = TipoExcecao.EstouroDeCaracteres;
                }
            }
            else
            {
                tipoExcecao = TipoExcecao.CampoObrigatorio;
            }
            return result;
        }

        /// <summary>
        /// Required, with a limit of 6 characters. There is no numeric check.
        /// </summary>
        public Boolean ValidaNumero(String numero, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;
            if (numero != null && numero != "")
            {
                if (numero.Length <= 6)
                {
                    result = true;
                }
                else
                {
                    tipoExcecao = TipoExcecao.EstouroDeCaracteres;
                }
            }
            else
            {
                tipoExcecao = TipoExcecao.CampoObrigatorio;
            }
            return result;
        }

        /// <summary>
        /// Null is treated as empty, so this fails only above 30 characters.
        /// </summary>
        public Boolean ValidaComplemento(String complemento, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            if (complemento == null) complemento = "";
            tipoExcecao = TipoExcecao.SemExcecao;
            if (complemento.Length <= 30)
            {
                result = true;
            }
            else
            {
                tipoExcecao = TipoExcecao.EstouroDeCaracteres;
            }
            return result;
        }

        /// <summary>
        /// Optional, with a limit of 50 characters. Null is treated as empty.
        /// </summary>
        public Boolean ValidaBairro(String bairro, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            if (bairro == null) bairro = "";
            tipoExcecao = TipoExcecao.SemExcecao;
            if (bairro.Length <= 50)
            {
                result = true;
            }
            else
            {
                tipoExcecao = TipoExcecao.EstouroDeCaracteres;
            }
            return result;
        }

        /// <summary>
        /// Required, with a limit of 50 characters.
        /// </summary>
        public Boolean ValidaCidade(String cidade, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;
            if (cidade != null && cidade != "")
            {
                if (cidade.Length <= 50)
                {
                    result = true;
                }
                else
                {
                    tipoExcecao = TipoExcecao.EstouroDeCaracteres;
                }
            }
            else
            {
                tipoExcecao = TipoExcecao.CampoObrigatorio;
            }
            return result;
        }

        public Boolean ValidaTelefone(String telefone, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;

            if (telefone == null) telefone = "";
            // Removes dots, hyphens, spaces and parentheses before counting, so the limits below
            // apply to the remaining characters only.
            telefone = telefone.Replace(".", "").Replace("-", "").Replace(" ", "").Replace("(", "").Replace(")", "");

            double outTelefone;
            if (double.TryParse(telefone, out outTelefone) || telefone == "")
            {
                // && binds tighter than ||, so this reads as "8 to 18 characters, or empty". "(11)
                // 3456-7890" becomes "1134567890", 10 characters, and passes. "3456-789" becomes 7
                // characters and fails with EstouroDeCaracteres.
                if (telefone.Count() >= 8 && telefone.Count() <= 18 || telefone.Length == 0)
                {
                    result = true;
                }
                else
                {
                    tipoExcecao = TipoExcecao.EstouroDeCaracteres;
                }
            }
            else
            {
                tipoExcecao = TipoExcecao.TipoInvalido;
            }
            return result;
        }

        /// <summary>
        /// Strips the same characters as ValidaTelefone but accepts only 10 or 11 characters, or
        /// empty. "(11) 98765-4321" becomes "11987654321" and passes. "9876-5432" becomes 8
        /// characters and fails.
        /// </summary>
        public Boolean ValidaCelular(String celular, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;

            if (celular == null)
            {
                celular = "";
            }
            celular = celular.Replace(".", "").Replace("-", "").Replace(" ", "").Replace("(", "").Replace(")", "");

            double outCelular;
            if (double.TryParse(celular, out outCelular) || celular == "")
            {
                if (celular.Count() == 11 || celular.Count() == 10 || celular.Length == 0)
                {
                    result = true;
                }
                else
                {
                    tipoExcecao = TipoExcecao.EstouroDeCaracteres;
                }
            }
            else
            {
                tipoExcecao = TipoExcecao.TipoInvalido;
            }
            return result;

        }

        /// <summary>
        /// Same stripping and the same 10-or-11 rule as ValidaCelular.
        /// </summary>
        public Boolean ValidaFax(String fax, out TipoExcecao tipoExcecao)
        {
            Boolean result = false;
            tipoExcecao = TipoExcecao.SemExcecao;

            if (fax == null) fax = "";
            fax = fax.Replace(".", "").Replace("-", "").Replace(" ", "").Replace("(", "").Replace(")", "");

            double outFax;
            if (double.TryParse(fax, out outFax) || fax == "")
            {
                if (fax.Count() == 11 || fax.Count() == 10 || fax.Length == 0)
                {
                    result = true;
                }
                else
                {
                    tipoExcecao = TipoExcecao.EstouroDeCaracteres;
                }
            }
            else
            {
                tipoExcecao = TipoExcecao.TipoInvalido;
            }
            return result;
        }

        /// <summary>
        /// Rejects any address containing a space, then lets System.Net.Mail.MailAddress parse it;
        /// a FormatException means invalid. The argument must be non-null, which ValidaEmail
        /// guarantees by handling null and empty first.
        /// </summary>
        public bool IsValid(string emailaddress)
        {
            try
            {
                if (emailaddress.Contains(" ")) return false;

                // The constructed object is discarded; all that matters is whether parsing
                // succeeds.
                new System.Net.Mail.MailAddress(emailaddress);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a failure type to its exception and throws it with a message naming the field.
        /// QtdeCaracteres appears only in the length message. SemExcecao matches none of the
        /// branches, so the method returns without throwing.
        /// </summary>
        public void LancaExcecao(TipoExcecao tipoExcecao, String NomeCampo, String QtdeCaracteres)
        {
            #region Lógica
            if (tipoExcecao == TipoExcecao.EstouroDeCaracteres)
            {
                // Each message begins with two newlines, so messages concatenated into Erro.Erros
                // appear as separate blocks.
                string messagemExcecao = "\n\nError: O campo " + NomeCampo + "  deve conter " + QtdeCaracteres + " caracteres";
                // Passing IdCliente and myErro makes the constructor record both in this object's
                // Erro before the throw takes effect.
                throw new EstouroDeCaracteresException(messagemExcecao, IdCliente, myErro);
            }
            if (tipoExcecao == TipoExcecao.TipoInvalido)
            {
                string messagemExcecao = "\n\nError: O campo " + NomeCampo + " é inválido";
                throw new TipoInvalidoException(messagemExcecao, IdCliente, myErro);
            }
            if (tipoExcecao == TipoExcecao.CampoObrigatorio)
            {
                string messagemExcecao = "\n\nError: O campo " + NomeCampo + " não pode ser vazio";
                throw new CampoObrigatorioException(messagemExcecao, IdCliente, myErro);
            }
            #endregion
        }
    }
}
