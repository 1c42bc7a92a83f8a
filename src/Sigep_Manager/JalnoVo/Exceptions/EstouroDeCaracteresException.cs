/*
 * Signals a value whose length is out of bounds, and writes into the given Erro when constructed.
 * A message is appended unless Erros already contains that text, and a customer id is added unless
 * it is already listed.
 */
using System;
using System.Linq;

namespace JalnoVo
{
    public class EstouroDeCaracteresException : Exception
    {
        /// <summary>
        /// Adds the id without a duplicate check and records no message.
        /// </summary>
        public EstouroDeCaracteresException(int IdCliente, Erro myErro)
        {
            myErro.IdClientesErro.Add(IdCliente);
        }
        public EstouroDeCaracteresException(string message, int IdCliente,Erro myErro)
            : base(message)
        {
            // Contains is a substring test, so a message that already appears inside the
            // accumulated text is not appended again and QtdeErros does not grow.
            if (!myErro.Erros.Contains(message))
            {
                myErro.Erros += message;
            }
            if (!myErro.IdClientesErro.Contains(IdCliente))
            {
                myErro.IdClientesErro.Add(IdCliente);
            }
        }
        
        public EstouroDeCaracteresException(string message, Erro myErro)
            : base(message)
        {
            if (!myErro.Erros.Contains(message))
            {
                myErro.Erros += message;
            }
        }
        
        /// <summary>
        /// In this type the inner-exception overload records both the message and the id.
        /// </summary>
        public EstouroDeCaracteresException(string message, Exception inner, int IdCliente, Erro myErro)
            : base(message, inner)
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
        protected EstouroDeCaracteresException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) { }
    }
}
