/*
 * Signals an empty required field, and records it in the given Erro as soon as it is constructed,
 * before any throw. Overloads taking a message append it to Erros only if that text is not already
 * contained there. Overloads taking an id add it to IdClientesErro only if absent.
 */
using System;
using System.Linq;

namespace JalnoVo
{
    public class CampoObrigatorioException : Exception
    {
        /// <summary>
        /// Adds the id without a duplicate check and records no message.
        /// </summary>
        public CampoObrigatorioException(int IdCliente, Erro myErro)
        {
            myErro.IdClientesErro.Add(IdCliente);
        }
        public CampoObrigatorioException(string message, Erro myErro)
            : base(message)
        {
            if (!myErro.Erros.Contains(message))
            {
                myErro.Erros += message;
            }
        }
        
        public CampoObrigatorioException(string message, int IdCliente, Erro myErro)
            : base(message)
        {
            if (!myErro.Erros.Contains(message))
            {
                myErro.Erros += message;
            }
            if (!myErro.IdClientesErro.Contains(IdCliente))
            {
                myErro.IdClientesErro.Add(IdCliente);
            }
        }
        
        /// <summary>
        /// With an inner exception only the id is recorded; the message is not added to Erros.
        /// </summary>
        public CampoObrigatorioException(string message, Exception inner, int IdCliente, Erro myErro)
            : base(message, inner)
        {
            if (!myErro.IdClientesErro.Contains(IdCliente))
            {
                myErro.IdClientesErro.Add(IdCliente);
            }
        }
        protected CampoObrigatorioException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) { }
    }
}
