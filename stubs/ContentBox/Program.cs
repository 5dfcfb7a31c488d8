// Stand-in for ContentBox.exe, a product sold separately that is not part of this project: it
// prints the arguments it was started with and appends them as one line to ContentBox.log in its
// working folder.
using System;
using System.IO;

namespace ContentBox
{
    class Program
    {
        static void Main(string[] args)
        {
            var line = string.Join(" ", args);
            Console.WriteLine(line);
            File.AppendAllText("ContentBox.log", line + Environment.NewLine);
        }
    }
}
