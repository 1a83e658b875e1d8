// Stand-in for the hospital's update client DH_ModuleClient.exe: with no update server to ask,
// it starts the program named by its arguments (module, program, title) again with the module's name.
using System.Diagnostics;

internal static class DH_ModuleClient
{
    private static void Main(string[] args)
    {
        Process.Start(args[1], "\"" + args[0] + "\"");
    }
}
