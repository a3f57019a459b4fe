// Stand-in for the program that the launcher installs, which can't be had here: it only says
// that it started, and from which folder.
using System;

class Payload
{
    static void Main()
    {
        Console.WriteLine("payload started in " + AppDomain.CurrentDomain.BaseDirectory);
    }
}
