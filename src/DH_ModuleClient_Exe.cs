/*
 * Writes the embedded update client beside the running program and starts it, handing it the
 * module name, this program's path and a title. PATH_EXE_RUN decides both where the client is
 * written and which program it is told to restart.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HospitalRegister
{
    public static class DH_ModuleClient_Exe
    {
        public static string PATH_EXE_RUN = Application.ExecutablePath;

        public enum HopitalModule
        {
            HospitalRegister
        }

        public static void Check_CapNhat(string[] args, byte[] moduleClient, HopitalModule module, string title, Icon icon)
        {
            string pathClient = Path.Combine(Path.GetDirectoryName(PATH_EXE_RUN), "DH_ModuleClient.exe");
            // Overwrites any client file already there on every call.
            File.WriteAllBytes(pathClient, moduleClient);
            // Each argument is wrapped in double quotes so paths or titles with spaces stay single
            // arguments.
            Process.Start(pathClient, string.Format("\"{0}\" \"{1}\" \"{2}\"", module, PATH_EXE_RUN, title));
        }
    }
}
