/*
 * Checks program start-up through reflection on the non-public members of ProgramHospitalRegister:
 * Main with a module argument, setSystem's culture rules, and the update client handoff.
 */
using HosReg.Code.Forms;
using HospitalRegister;
using HospitalRegister.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// Finds a private static method by name and invokes it; a wrong name fails the test when
    /// Invoke is reached on null.
    /// </summary>
    private static object Call(string name, params object[] args)
    {
        return typeof(ProgramHospitalRegister).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
    }

    [Fact]
    public void StartWithArgumentOpensMainWindow()
    {
        Form shown = null;
        EventHandler idle = null;
        // The handler removes itself first so it runs once, then grabs the first open form and
        // closes it so the call to Main can finish.
        idle = (s, e) => { Application.Idle -= idle; shown = Application.OpenForms[0]; shown.Close(); };
        Application.Idle += idle;
        Call("Main", (object)new[] { "HospitalRegister" });
        Assert.IsType<FrmMain>(shown);
        Assert.Equal("MIRORIA.Hospital Register", shown.Text);
        Assert.Equal(SecurityProtocolType.Tls12, ServicePointManager.SecurityProtocol);
        // The certificate callback rejects any policy error and accepts only SslPolicyErrors.None.
        Assert.False(ServicePointManager.ServerCertificateValidationCallback(null, null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
        Assert.True(ServicePointManager.ServerCertificateValidationCallback(null, null, null, SslPolicyErrors.None));
    }

    [Fact]
    public void SetSystemDateAndNumberRules()
    {
        Call("setSystem");
        DateTime date = new DateTime(2026, 3, 5);
        Assert.Equal("05/03/2026", date.ToString("d"));
        Assert.Equal("05/Mar/2026", date.ToString("D"));
        // Currency uses a generic symbol, groups of three then two digits, and three decimals:
        // 1234567.891 becomes 12,34,567.891.
        Assert.Equal("¤12,34,567.891", 1234567.891.ToString("C"));
        // Infinity is rendered as a single space.
        Assert.Equal(" ", double.PositiveInfinity.ToString());
    }

    [Fact]
    public void NormalStartWritesAndStartsUpdateClient()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        string script = Path.Combine(folder, "run.sh");
        File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/args\"\n");
        Process.Start("chmod", "+x " + script).WaitForExit();
        // Pointing PATH_EXE_RUN at the script makes the client land in the temporary folder and
        // restart the script.
        DH_ModuleClient_Exe.PATH_EXE_RUN = script;
        DH_ModuleClient_Exe.Check_CapNhat(new string[0], Resources.DH_ModuleClient, DH_ModuleClient_Exe.HopitalModule.HospitalRegister, "MIRORIA.Hospital Register", Resources.app);
        Assert.True(File.Exists(Path.Combine(folder, "DH_ModuleClient.exe")));
        string args = Path.Combine(folder, "args");
        // Polls up to 100 times at 100 ms, about ten seconds, because the client and script run
        // asynchronously.
        for (int i = 0; i < 100 && !(File.Exists(args) && new FileInfo(args).Length > 0); i++)
            Thread.Sleep(100);
        // The script received only the module name as its argument.
        Assert.Equal("HospitalRegister\n", File.ReadAllText(args));
    }
}
