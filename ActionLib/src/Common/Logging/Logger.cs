using System;

namespace ActionLib.Common.Logging
{
    /// <summary>
    /// Writes messages to the console, each prefixed with the name of the type it was created for.
    /// </summary>
    public class Logger
    {
        readonly string _name;

        Logger(string name)
        {
            _name = name;
        }

        public static Logger create<T>()
        {
            return new Logger(typeof(T).Name);
        }

        public void debug(string message)
        {
            Console.WriteLine("[{0}] {1}", _name, message);
        }
    }
}
