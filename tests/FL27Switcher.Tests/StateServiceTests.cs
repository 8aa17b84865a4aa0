/*
 * Tests StateService's round trip of seven string settings through switcher.ini in the test output
 * folder. The constructor and Dispose both delete that file, so each test starts without it and
 * leaves none behind. One test saves every field and loads it back. The other two write a
 * hand-made file to show which lines Load reads and which lines Save keeps.
 */
using FL27Switcher.Models;
using FL27Switcher.Services;
using Xunit;

namespace FL27Switcher.Tests;

/// <summary>
/// StateService reads and writes switcher.ini beside the test assembly, so its tests stay in this
/// one class and never run at once.
/// </summary>
public class StateServiceTests : IDisposable
{
    private static readonly string IniFile = Path.Combine(AppContext.BaseDirectory, "switcher.ini");
    private readonly StateService _service = new();

    /// <summary>
    /// File.Delete does not throw when the file is absent, so this also works on a first run.
    /// </summary>
    public StateServiceTests() => File.Delete(IniFile);

    public void Dispose() => File.Delete(IniFile);

    [Fact]
    public void Save_ThenLoad_GivesBackTheSevenKeys()
    {
        _service.Save(new SwitcherState
        {
            Theme = "blue",
            RenderLighting = "warm",
            GameplayVersion = "GP FL24",
            Controller = "xbox",
            ClassicTeams = "af",
            Lockdown = "on",
            Replay = "off"
        });

        var state = _service.Load();

        Assert.Equal("blue", state.Theme);
        Assert.Equal("warm", state.RenderLighting);
        Assert.Equal("GP FL24", state.GameplayVersion);
        Assert.Equal("xbox", state.Controller);
        Assert.Equal("af", state.ClassicTeams);
        Assert.Equal("on", state.Lockdown);
        Assert.Equal("off", state.Replay);
    }

    /// <summary>
    /// Only Theme, Gameplay and Replay are read from this file; the other lines must be skipped.
    /// </summary>
    private static readonly string[] HandWritten =
    {
        "; Theme=yellow",
        "# Theme=green",
        "",
        "theme = red",
        "THEME=cyan",
        "Controller",
        "=ps3",
        "Gameplay=GP=FL26",
        "  replay  =  on  ",
    };

    [Fact]
    public void Load_HandWrittenIni_FollowsTheReadingRules()
    {
        File.WriteAllLines(IniFile, HandWritten);

        var state = _service.Load();

        // Keys match regardless of case and a later line wins: "theme = red" and "THEME=cyan" both
        // set Theme, and cyan comes last. The ";" and "#" lines are skipped.
        Assert.Equal("cyan", state.Theme);
        // "Controller" has no "=" and "=ps3" has an empty key, so Controller stays empty.
        Assert.Equal(string.Empty, state.Controller);
        // Only the first "=" splits key from value, and the file key "Gameplay" fills
        // GameplayVersion.
        Assert.Equal("GP=FL26", state.GameplayVersion);
        // Spaces around both key and value are trimmed.
        Assert.Equal("on", state.Replay);
        Assert.Equal(string.Empty, state.RenderLighting);
        Assert.Equal(string.Empty, state.Lockdown);
    }

    [Fact]
    public void Save_KeepsKeysItDoesNotOwn_AndDropsSkippedLines()
    {
        File.WriteAllLines(IniFile, HandWritten.Append("Language=fr"));

        _service.Save(new SwitcherState { Theme = "violet" });

        // Sorting without regard to case makes the check independent of the order in which Save
        // writes lines.
        var lines = File.ReadAllLines(IniFile).Order(StringComparer.OrdinalIgnoreCase);
        // Save writes all seven keys, empty for unset fields. It keeps the unknown "Language=fr"
        // and drops comment, blank and malformed lines. "Replay=" shows the saved state replaces
        // the file's "on".
        Assert.Equal(new[]
        {
            "ClassicTeams=", "Controller=", "Gameplay=", "Language=fr", "Lockdown=",
            "RenderLighting=", "Replay=", "Theme=violet"
        }, lines, StringComparer.OrdinalIgnoreCase);
    }
}
