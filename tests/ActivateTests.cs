using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Activate;
using pelveLin;
using Xunit;

public class ActivateTests : AppTest
{
    Process server;
    DlgBuyActivate dialog = new DlgBuyActivate(null, 100, 200, 30, 50);

    public ActivateTests()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string stub = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ActivateTests).Assembly.Location), "../../../../stubs/licence-server.py"));
        ProcessStartInfo info = new ProcessStartInfo("python3", stub + " " + port);
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        server = Process.Start(info);
        Assert.StartsWith("licence-server stand-in on", server.StandardOutput.ReadLine());
        Settings.app_options["Service"]["Url"] = "http://127.0.0.1:" + port + "/ls/Service.asmx";
    }

    void Activate(string login)
    {
        dialog.Controls["txtLogin"].Text = login;
        dialog.Controls["txtPassword"].Text = "pw";
        Ui.Click(dialog, "btnActivate_Click");
    }

    [Fact]
    public void TheServerHearsTheLoginAndTheMachineAndItsRefusalIsShown()
    {
        Assert.Equal(new Point(130, 250), dialog.Location);
        Activate("someone");
        server.Kill();

        Assert.Equal("No licence is granted for this login.", dialog.Controls["lblAnswer"].Text);
        Assert.Equal("", Settings.app_options["License"]["License"]);
        string heard = server.StandardOutput.ReadLine();
        Assert.StartsWith("canLicense login='someone' password='pw' product='drataBex' systemInfo='", heard);
        Assert.Contains("Caption: ", heard);
        Assert.StartsWith("getLicense login='someone'", server.StandardOutput.ReadLine());
    }

    [Fact]
    public void AnEmptyLoginIsRefusedAndNothingIsSent()
    {
        Assert.Equal(new[] { "Activate: Enter your login." }, Ui.Answer(() => Activate(" ")));
        server.Kill();
        Assert.Equal("", dialog.Controls["lblAnswer"].Text);
        Assert.Null(server.StandardOutput.ReadLine());
    }
}
