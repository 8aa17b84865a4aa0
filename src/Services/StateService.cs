/*
 * Persists SwitcherState as key=value lines in switcher.ini beside the executable. Load and Save
 * both go through ReadIni, which returns an empty dictionary when the file is absent. Load maps
 * missing keys to empty strings. Save starts from the existing entries, so keys it does not own
 * survive; it then overwrites its seven keys and rewrites the whole file.
 */
using System.IO;
using FL27Switcher.Models;

namespace FL27Switcher.Services;

public class StateService : IStateService
{
    private static readonly string Root    = AppContext.BaseDirectory;
    private static readonly string IniFile = Path.Combine(Root, "switcher.ini");

    private const string ThemeKey   = "Theme";
    private const string RenderKey  = "RenderLighting";
    /// <summary>
    /// GameplayVersion is stored under this shorter key.
    /// </summary>
    private const string GameplayKey = "Gameplay";
    private const string ControllerKey = "Controller";
    private const string ClassicKey = "ClassicTeams";
    private const string LockdownKey = "Lockdown";
    private const string ReplayKey  = "Replay";

    public SwitcherState Load()
    {
        var values = ReadIni();
        return new SwitcherState
        {
            Theme          = values.TryGetValue(ThemeKey,   out var t) ? t : string.Empty,
            RenderLighting = values.TryGetValue(RenderKey, out var r) ? r : string.Empty,
            GameplayVersion= values.TryGetValue(GameplayKey, out var g) ? g : string.Empty,
            Controller     = values.TryGetValue(ControllerKey, out var c) ? c : string.Empty,
            ClassicTeams   = values.TryGetValue(ClassicKey, out var ct) ? ct : string.Empty,
            Lockdown       = values.TryGetValue(LockdownKey, out var l) ? l : string.Empty,
            Replay         = values.TryGetValue(ReplayKey, out var rp) ? rp : string.Empty,
        };
    }

    public void Save(SwitcherState state)
    {
        var values = ReadIni();
        values[ThemeKey]    = state.Theme;
        values[RenderKey]   = state.RenderLighting;
        values[GameplayKey] = state.GameplayVersion;
        values[ControllerKey] = state.Controller;
        values[ClassicKey]  = state.ClassicTeams;
        values[LockdownKey] = state.Lockdown;
        values[ReplayKey]   = state.Replay;
        WriteIni(values);
    }

    private static Dictionary<string, string> ReadIni()
    {
        // Lookups ignore case, so "theme=Dark" loads as Theme.
        var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        if (!File.Exists(IniFile)) return values;
        foreach (var line in File.ReadAllLines(IniFile))
        {
            var trimmed = line.Trim();
            // Blank lines and lines beginning with ';' or '#' are skipped, so they are absent when
            // Save rewrites the file.
            if (trimmed.Length == 0 || trimmed.StartsWith(';') || trimmed.StartsWith('#')) continue;
            var eq = trimmed.IndexOf('=');
            // Splits at the first '=', so "a=b=c" yields key "a" and value "b=c"; lines with no
            // '=' or with an empty key are ignored, and a repeated key keeps its last value.
            if (eq > 0) values[trimmed[..eq].Trim()] = trimmed[(eq + 1)..].Trim();
        }
        return values;
    }

    private static void WriteIni(Dictionary<string, string> values)
    {
        var lines = new List<string>();
        foreach (var kvp in values)
            lines.Add($"{kvp.Key}={kvp.Value}");
        File.WriteAllLines(IniFile, lines);
    }
}
