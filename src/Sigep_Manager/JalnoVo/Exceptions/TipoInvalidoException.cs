/*
 * Signals a value in the wrong form, such as a non-numeric document or phone or a malformed
 * e-mail. Like the other validation exceptions, it logs into the supplied Erro at construction:
 * the message unless its text is already present, and the customer id unless already listed.
 */
using System;
using System.Linq;

namespace JalnoVo
{
    public class TipoInvalidoException : Exception
    {
        /// <summary>
        /// Adds the id without a duplicate check and records no message.
        /// </summary>
        public TipoInvalidoException(int IdCliente, Erro myErro)
        {
            myErro.IdClientesErro.Add(IdCliente);
        }
        public TipoInvalidoException(string message, int IdCliente, Erro myErro)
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
        
        public TipoInvalidoException(string message, Erro myErro)
            : base(message)
        {
            if (!myErro.Erros.Contains(message))
            {
                myErro.Erros += message;
            }           
        }
        
        /// <summary>
        /// With an inner exception only the id is recorded; the message is not added to Erros.
        /// </summary>
        public TipoInvalidoException(string message, Exception inner, int IdCliente, Erro myErro)
            : base(message, inner)
        {
            if (!myErro.IdClientesErro.Contains(IdCliente))
            {
                myErro.IdClientesErro.Add(IdCliente);
            }
        }
        protected TipoInvalidoException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) { }
    }
}
