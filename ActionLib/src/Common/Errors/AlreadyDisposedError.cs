/*
 * A plain exception that carries only the message it is given.
 */
using System;

namespace ActionLib.Common.Errors
{
    public class AlreadyDisposedError : Exception
    {
        public AlreadyDisposedError(string message) : base(message)
        {
        }
    }
}
