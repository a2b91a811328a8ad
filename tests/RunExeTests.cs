using System.Collections.Generic;
using System.IO;
using System.Threading;
using Graphics.Objects.Controls;
using Graphics.Objects.ScriptObjects;
using Graphics.Script;
using Kernel.AppClient;
using Kernel.Tag;
using SmartView.CustomLogic;
using Xunit;

public class RunExeTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from these values.
    /// </summary>
    private readonly GWindow m_oWindow = new GWindow { Title = "RunExe" };
    private readonly GButton m_Button20 = new GButton();
    private readonly ScriptTagWrapper m_cmd = new ScriptTagWrapper("Tags/Command") { Value = "touch" };
    private readonly ScriptTagWrapper m_arg = new ScriptTagWrapper("Tags/Arguments") { Value = "" };
    private readonly RunExe m_Screen = new RunExe();

    public RunExeTests()
    {
        var document = new GDocumentWrapper(m_oWindow);
        document.Objects["Button20"] = m_Button20;
        m_Screen.Document = document;
        m_Screen.setScreenTag("cmd", m_cmd);
        m_Screen.setScreenTag("arg", m_arg);
    }

    [Fact]
    public void BindingFiresChangingThenChangedOnlyForAnotherTag()
    {
        var events = new List<string>();
        m_Screen.RegisterOnScreenTagChanging(name => events.Add("changing " + name));
        m_Screen.RegisterOnScreenTagChanged(name => events.Add("changed " + name));
        var other = new ScriptTagWrapper("Tags/Other");

        // Same path under a different case of the name: the bind counts as unchanged, so no events
        // fire and the first instance stays bound. Names match regardless of case.
        m_Screen.setScreenTag("CMD", new ScriptTagWrapper("Tags/Command"));
        m_Screen.setScreenTag("Arg", other);
        // A name the screen does not declare is ignored.
        m_Screen.setScreenTag("nothing", m_cmd);

        Assert.Equal(new[] { "changing arg", "changed arg" }, events);
        Assert.Same(m_cmd, m_Screen.getScreenTag("cmd"));
        Assert.Same(other, m_Screen.getScreenTag("ARG"));
        Assert.Null(m_Screen.getScreenTag("nothing"));
    }

    [Fact]
    public void HandlerRegisteredTwiceIsCalledOnceAndNotOnceUnregistered()
    {
        int changing = 0, changed = 0;
        Graphics.ScreenTagChangingHandler onChanging = name => changing++;
        Graphics.ScreenTagChangedHandler onChanged = name => changed++;
        m_Screen.RegisterOnScreenTagChanging(onChanging);
        // A duplicate registration must not add a second call.
        m_Screen.RegisterOnScreenTagChanging(onChanging);
        m_Screen.RegisterOnScreenTagChanged(onChanged);
        m_Screen.RegisterOnScreenTagChanged(onChanged);

        m_Screen.setScreenTag("cmd", new ScriptTagWrapper("Tags/First"));
        m_Screen.UnregisterOnScreenTagChanging(onChanging);
        m_Screen.UnregisterOnScreenTagChanged(onChanged);
        m_Screen.setScreenTag("cmd", new ScriptTagWrapper("Tags/Second"));

        Assert.Equal(1, changing);
        Assert.Equal(1, changed);
    }

    [Fact]
    public void ScreenTagValueIsTheBoundTagsValue()
    {
        Assert.Equal("touch", m_Screen.getScreenTagValue("#cmd"));
        // The bare name and the ".Value" form resolve to the same value.
        Assert.Equal("touch", m_Screen.getScreenTagValue("#cmd.Value"));
        Assert.Null(m_Screen.getScreenTagValue("#nothing"));
    }

    [Fact]
    public void TagListsGiveTheBoundTagsProperties()
    {
        Assert.Equal(new ITagProperty[] { m_cmd, m_arg }, m_Screen.GetScreenTags87ae206e_d385_4bcc_821c_383905d5171f());
        Assert.Equal(new ITagProperty[] { m_cmd }, m_Screen.GetScreenTags4ae368b8_01a2_4481_9a6e_77533b094613());
        Assert.Empty(m_Screen.GetTags87ae206e_d385_4bcc_821c_383905d5171f());
        Assert.Empty(m_Screen.GetTags4ae368b8_01a2_4481_9a6e_77533b094613());
        Assert.Equal("touch", m_Screen.Func____4ae368b8_01a2_4481_9a6e_77533b094613(null));
    }

    [Fact]
    public void StartupAsksForTheStartupService()
    {
        // Requested is shared across tests, so it is cleared before the single expected entry is
        // checked.
        RunServiceClientHelper.Requested.Clear();
        m_Screen.Startup(m_oWindow);
        Assert.Equal(new[] { "Startup" }, RunServiceClientHelper.Requested);
    }

    [Fact]
    public void Button20RunsTheCommandWithItsArguments()
    {
        // A GUID-based name means a file left by an earlier run cannot make the test pass.
        string path = Path.Combine(Path.GetTempPath(), "runexe-" + System.Guid.NewGuid().ToString("N"));
        m_arg.Value = path;

        m_Screen.Button20_MouseUp(m_Button20);

        // Polls for up to 10 s in 100 ms steps because the file may appear only after MouseUp
        // returns.
        for (int waited = 0; waited < 10000 && !File.Exists(path); waited += 100)
        {
            Thread.Sleep(100);
        }
        Assert.True(File.Exists(path));
        File.Delete(path);
    }

    [Fact]
    public void DisposeDisposesButton20AndCopesWithoutIt()
    {
        m_Screen.Dispose();
        Assert.True(m_Button20.Disposed);

        // A document without Button20 must still dispose without throwing.
        var screen = new RunExe();
        screen.Document = new GDocumentWrapper(m_oWindow);
        screen.Dispose();
    }
}
