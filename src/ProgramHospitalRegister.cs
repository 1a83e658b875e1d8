/*
 * Sets up process-wide formatting, fonts and HTTPS settings, then opens FrmMain or, in a normal
 * launch, hands control to DH_ModuleClient_Exe.Check_CapNhat. setSystem must run before any form
 * is created so that every form sees the custom culture.
 */
using HosReg.Code.Forms;
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using HospitalRegister.Properties;
using System.Diagnostics;

namespace HospitalRegister
{
    internal static class ProgramHospitalRegister
    {
        /// <summary>
        /// The folder of the running executable, with a trailing backslash so that callers can
        /// append a file name directly, e.g. "C:\App\" + "a.cfg".
        /// </summary>
        public static string PATH_FOLDER = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\";

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);

        [DllImport("gdi32", EntryPoint = "AddFontResource")]
        private static extern int AddFontResourceA(string lpFileName);
        
        /// <summary>
        /// When a debugger is attached, Main skips the Check_CapNhat branch and opens FrmMain
        /// directly.
        /// </summary>
        private static bool IsRunDebug { get { return System.Diagnostics.Debugger.IsAttached; } }
        private static void setSystem()
        {
            // The last size repeats, so 1234567890 as currency becomes 1,23,45,67,890.000 (groups
            // of 3, 2, 2, then 2 onward, with three decimals).
            int[] groupSizes = new int[] { 3, 2, 2 };

            CultureInfo ci = new CultureInfo("en-US");

            // These are new objects based on the invariant culture, so any setting not assigned
            // below comes from the invariant culture, not from en-US.
            DateTimeFormatInfo dt = new DateTimeFormatInfo();
            NumberFormatInfo nf = new NumberFormatInfo();
            dt.DateSeparator = "/";
            dt.LongDatePattern = "dd/MMM/yyyy";
            dt.ShortDatePattern = "dd/MM/yyyy";
            dt.LongTimePattern = "hh:mm:ss tt";
            dt.ShortTimePattern = "hh:mm tt";
            nf.CurrencyDecimalDigits = 3;
            nf.CurrencyDecimalSeparator = ".";
            nf.CurrencyGroupSizes = groupSizes;
            nf.CurrencyGroupSeparator = ",";
            nf.PositiveInfinitySymbol = " ";

            ci.DateTimeFormat = dt;
            ci.NumberFormat = nf;
            Application.CurrentCulture = ci;
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        [STAThread]
        private static void Main(string[] args)
        {
            setSystem();
            // Add the font to the system table
            AddFontResourceA(@"C:\Windows\Fonts\IDAutomationSC128M.TTF");
            AddFontResourceA(@"C:\Windows\Fonts\C39HRP36DLTT.TTF");
            AddFontResourceA(@"C:\Windows\Fonts\FRE3OF9X.TTF");
            AddFontResourceA(@"C:\Windows\Fonts\BarcodeFont.ttf");
            // AddFontResource's return value is ignored, so a missing font file does not stop
            // startup.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // Accepts a server certificate only when there are no policy errors; this is set
            // before any request is made.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!IsRunDebug)
            {
                // Only a launch with no arguments from an exe whose name lacks ".vshost." takes
                // the Check_CapNhat path and then exits; any argument opens FrmMain.
                if (!Path.GetFileName(DH_ModuleClient_Exe.PATH_EXE_RUN).ToLower().Contains(".vshost.") && (args == null || args.Length == 0))
                {
                    DH_ModuleClient_Exe.Check_CapNhat(args, Resources.DH_ModuleClient, DH_ModuleClient_Exe.HopitalModule.HospitalRegister, "MIRORIA.Hospital Register", Resources.app);
                    Application.Exit();
                }
                else
                    Application.Run(new FrmMain());
            }
            else
                Application.Run(new FrmMain());
        }

        /// <summary>
        /// These values are passed to ShowWindow; ShowMaximized and Maximize share the value 3.
        /// </summary>
        private enum WindowShowStyle : uint
        {
            Hide = 0,
            ShowNormal = 1,
            ShowMinimized = 2,
            ShowMaximized = 3,
            Maximize = 3,
            ShowNormalNoActivate = 4,
            Show = 5,
            Minimize = 6,
            ShowMinNoActivate = 7,
            ShowNoActivate = 8,
            Restore = 9,
            ShowDefault = 10,
            ForceMinimized = 11
        }
    }
}
