/*
 * Plain exception with only a message; the core tests expect it when pausing a never-started
 * Engine.
 */
using System;

namespace ActionLib.Common.Errors
{
    public class NotInitializedError : Exception
    {
        public NotInitializedError(string message) : base(message)
        {
        }
    }
}
