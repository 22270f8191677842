/*
 * Plain exception type; its only behavior is passing the message to Exception.
 */
using System;

namespace ActionLib.Common.Errors
{
    public class AlreadyInitializedError : Exception
    {
        public AlreadyInitializedError(string message) : base(message)
        {
        }
    }
}
