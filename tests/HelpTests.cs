using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using pelveLin;
using Xunit;

public class HelpTests : AppTest
{
    [Fact]
    public void AMessageAlertsTheLabelUntilTheWindowIsShown()
    {
        ToolStripStatusLabel label = Ui.Get<ToolStripStatusLabel>(window, "lblMessages");
        Ui.Call(window, "open_database", Path.Combine(folder, "missing.mdb"));
        Assert.Contains("missing.mdb", Ui.Messages().Last());
        Assert.NotNull(label.Image);

        Ui.Click(window, "lblMessages_Click");
        Assert.True(Settings.messageCenter.Visible);
        Assert.False(Module1.aet);
        Assert.Null(label.Image);
        Ui.Click(window, "lblMessages_Click");
        Assert.False(Settings.messageCenter.Visible);
    }

    [Fact]
    public void HelpFeedbackAndEachDialogsHelpOpenTheirOwnPage()
    {
        // A browser of the test's own, first on PATH, writes down the pages it is given.
        string log = Path.Combine(folder, "pages.txt");
        File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + log + "\n");
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(folder, "xdg-open")).WaitForExit();
        Environment.SetEnvironmentVariable("PATH", folder + ":" + Environment.GetEnvironmentVariable("PATH"));
        Ui.Click(window, "helpToolStripMenuItem1_Click");
        Ui.Click(window, "feedbackToolStripMenuItem_Click");
        Ui.Click(new CSVDetails(), "lblHelp_Click");
        Ui.Click(new DlgInstall(), "lblHelp_Click");
        Ui.Click(new EnterPassword(), "lblHelp_Click");
        Ui.Click(new PropertiesTableDlg(), "lblHelp_Click");
        for (int wait = 0; wait < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < 6); wait++)
            Thread.Sleep(50);

        Assert.Equal(new[] { "configure", "feedback", "install", "main", "password", "properties" },
            File.ReadAllLines(log).Select(url => Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath)).OrderBy(p => p));
    }

    [Fact]
    public void AboutShowsTheNameAndTheVersion()
    {
        string text = null;
        Ui.Answer(() => Ui.Click(window, "aboutToolStripMenuItem_Click"), form =>
        {
            text = form.Controls["lblName"].Text;
            form.Close();
        });
        Assert.Equal("drataBex\r\nVersion " + typeof(DlgAbout).Assembly.GetName().Version, text);
    }
}
