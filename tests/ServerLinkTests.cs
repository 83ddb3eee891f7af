using System.Threading.Tasks;
using WelreTro.Framework.Shared;
using Xunit;

public class ServerLinkTests
{
    [Fact]
    public async Task RequestWithNoOpenSocketGetsItsErrorResult()
    {
        ActInfS sent = null;
        ActRslS result = null;
        await ServerLink.SendCommand("command", (request, reply) =>
        {
            sent = request;
            result = reply;
        });
        Assert.Equal("command", sent.P);
        Assert.Equal(RslCode.Error, result.C);
        Assert.Equal(sent.I, result.I);
    }

    [Fact]
    public async Task ServiceCallToTheHiddenAddressFailsAndConnectReportsIt()
    {
        await Assert.ThrowsAnyAsync<System.Exception>(() => ServerLink.GetVersionInfo());
        await ServerLink.ConnectAsync();
        Assert.Contains(StringTable.Get(599781477), System.IO.File.ReadAllText(WelreTro.Utils.Log.LogPath));
    }
}
