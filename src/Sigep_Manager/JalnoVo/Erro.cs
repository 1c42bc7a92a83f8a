/*
 * Collects validation errors. The exception classes append distinct messages to Erros and add
 * affected customer ids to IdClientesErro, and each assignment to Erros raises QtdeErros by one.
 * Clear resets all three for reuse.
 */
using System;
using System.Collections.Generic;

namespace JalnoVo
{
    public class Erro
    {
        #region Propriedades Acessórias
        private String _Erros = string.Empty;
        private List<int> _IdClientesErro = new List<int>();
        private int _QtdeErros = 0;
        #endregion

        public int QtdeErros
        {
            get
            {
                return _QtdeErros;
            }

            private set
            {
                _QtdeErros = value;
            }
        }

        public List<int> IdClientesErro
        {
            get
            {
                return _IdClientesErro;
            }

            internal set
            {
                _IdClientesErro = value;
            }
        }

        public String Erros
        {
            get
            {
                return _Erros;
            }

            internal set
            {
                _Erros = value;
                // A += on Erros is one assignment, so QtdeErros counts appended messages since the
                // last Clear, not lines or customers.
                QtdeErros++;
            }
        }

        public void Clear()
        {
            _Erros=String.Empty;
            _IdClientesErro.Clear();
            _QtdeErros = 0;
        }
    }
}
