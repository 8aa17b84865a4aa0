/*
 * Holds one string per setting category, which StateService reads and writes under its own INI
 * keys; an empty string means no stored value.
 */
namespace FL27Switcher.Models;

public class SwitcherState
{
    public string Theme           { get; set; } = string.Empty;
    public string RenderLighting  { get; set; } = string.Empty;
    public string GameplayVersion { get; set; } = string.Empty;
    public string Controller      { get; set; } = string.Empty;
    public string ClassicTeams    { get; set; } = string.Empty;
    public string Lockdown        { get; set; } = string.Empty;
    public string Replay          { get; set; } = string.Empty;
}
