using System;
using DalriDex;

namespace DalriDexExample
{
    /// <summary>
    /// Creates an arc component, listens to its Error event and loads the file named on the command
    /// line. Runs on Windows with the component registered.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            HSArc arc = new HSArc();
            _DHSArcEvents_Event events = arc;
            events.Error += (short number, ref string description, int scode, string source, string helpFile, int helpContext, ref bool cancelDisplay) =>
            {
                Console.WriteLine("Error " + number + ": " + description);
                cancelDisplay = true;
            };

            bool loaded = args.Length > 0 ? arc.Load(args[0]) : arc.Load();
            Console.WriteLine("Load returned " + loaded);
        }
    }
}
