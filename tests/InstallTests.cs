using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using pelveLin;
using Xunit;

public class InstallTests : AppTest
{
    static readonly string program = Path.GetFileName(typeof(DlgInstall).Assembly.Location);

    static DlgInstall Dialog(string another)
    {
        DlgInstall dialog = new DlgInstall();
        dialog.Show();
        ((RadioButton)dialog.Controls.Find("radioAnother", true)[0]).Checked = true;
        dialog.Controls["txtAnother"].Text = another;
        return dialog;
    }

    [Fact]
    public void InstallCopiesTheProgramAndPutsAShortcutWhereTheSystemHasAFolder()
    {
        string target = Path.Combine(folder, "installed");
        DlgInstall dialog = Dialog(target);
        Assert.Equal(Path.GetDirectoryName(typeof(DlgInstall).Assembly.Location), dialog.Controls["txtCurrent"].Text);
        string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "drataBex.url");
        try
        {
            string message = Assert.Single(Ui.Answer(() => Ui.Click(dialog, "btnInstall_Click")));

            Assert.True(File.Exists(Path.Combine(target, program)));
            Assert.Equal("[InternetShortcut]\r\nURL=file:///" + Path.Combine(target, program) + "\r\n", File.ReadAllText(shortcut));
            Assert.Contains("no folder for: All Programs", message);
            Assert.Equal(target, Settings.app_options["Install"]["Folder"]);
            Assert.Equal(shortcut, Settings.app_options["Install"]["Shortcuts"]);
            Assert.True(dialog.IsDisposed);
        }
        finally
        {
            File.Delete(shortcut);
        }
    }

    [Fact]
    public void AnEmptyLocationIsRefusedAndNothingIsInstalled()
    {
        DlgInstall dialog = Dialog("  ");
        Assert.StartsWith("ERROR: Unable to install", Assert.Single(Ui.Answer(() => Ui.Click(dialog, "btnInstall_Click"))));
        Assert.False(dialog.IsDisposed);
        Assert.Equal("", Settings.app_options["Install"]["Shortcuts"]);
        dialog.Close();
    }

    [Fact]
    public void UninstallRemovesWhatInstallRecorded()
    {
        string target = Path.Combine(folder, "installed");
        Directory.CreateDirectory(target);
        string shortcut = Path.Combine(folder, "drataBex.url");
        File.WriteAllText(shortcut, "[InternetShortcut]\r\n");
        Settings.app_options["Install"]["Folder"] = target;
        Settings.app_options["Install"]["Shortcuts"] = shortcut;

        DlgUninstall dialog = new DlgUninstall();
        Assert.Contains(target, dialog.Controls["lblRecord"].Text);
        Ui.Answer(() => Ui.Click(dialog, "btnUninstall_Click"));
        Assert.False(Directory.Exists(target));
        Assert.False(File.Exists(shortcut));

        Assert.Equal("Nothing is installed.", new DlgUninstall().Controls["lblRecord"].Text);
    }
}
