using System.Diagnostics;

namespace PHIFunctionLibrary.Libs
{
    public static class SVApplications
    {
        // Starts the program and returns at once; it goes on running on its own.
        public static void Run(string command, string arguments)
        {
            Process.Start(command, arguments);
        }
    }
}
