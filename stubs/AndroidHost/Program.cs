// The start: a console program standing in for the Android device (see Host.cs).
using System;

namespace AndroidHost
{
    public static class Program
    {
        public static void Main()
        {
            Host.Start();
            Console.WriteLine("Commands: " + Host.Commands);
            Console.Write(Host.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try { Host.Execute(line); }
                catch (Exception e) { Console.WriteLine("! " + (e.InnerException ?? e).Message); }
                Console.Write(Host.Screen());
            }
            Environment.Exit(0);
        }
    }
}
