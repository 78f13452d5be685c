using System;
using HSAPPLICATIONLib;

namespace HSApplicationExample
{
    /// <summary>
    /// Creates the application component, listens to its PropertiesChange event and opens its
    /// properties dialog. Runs on Windows with the component registered.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            HSApplication application = new HSApplication();
            _DHSApplicationEvents_Event events = application;
            events.PropertiesChange += database => Console.WriteLine("Properties changed: " + database);

            bool shown = application.ShowProperties(true);
            Console.WriteLine("ShowProperties returned " + shown);
        }
    }
}
