using System.Drawing;
using System.Resources;

namespace HospitalRegister.Properties
{
    internal class Resources
    {
        private static readonly ResourceManager resourceMan = new ResourceManager("HospitalRegister.Properties.Resources", typeof(Resources).Assembly);

        internal static byte[] DH_ModuleClient { get { return (byte[])resourceMan.GetObject("DH_ModuleClient"); } }

        internal static Icon app { get { return (Icon)resourceMan.GetObject("app"); } }
    }
}
