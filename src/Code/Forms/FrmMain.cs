/*
 * Main application window, titled and given its icon from the embedded resources.
 */
using HospitalRegister.Properties;
using System.Windows.Forms;

namespace HosReg.Code.Forms
{
    public class FrmMain : Form
    {
        public FrmMain()
        {
            Text = "MIRORIA.Hospital Register";
            Icon = Resources.app;
        }
    }
}
