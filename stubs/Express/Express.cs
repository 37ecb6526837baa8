// Stand-in for the main program, Express.exe, which can't be had here: the updater reads the
// server addresses from its App.config (Express.exe.config) and starts it when it is done.
using System;

namespace Express
{
    public class Express
    {
        public static void Main()
        {
            Console.WriteLine("Express.exe started: {0}", typeof(Express).Assembly.Location);
        }
    }
}
