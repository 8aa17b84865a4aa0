/*
 * Describes one selectable option: an embedded resource and its output path, an optional second
 * resource and path, and an IsKeep flag.
 */
namespace FL27Switcher.Models;

public class SwitchOption
{
    public string DisplayName            { get; init; } = string.Empty;
    public string Key                    { get; init; } = string.Empty;
    public string ResourceName           { get; init; } = string.Empty;
    public string OutputPath             { get; init; } = string.Empty;
    public bool   IsKeep                 { get; init; }
    public string SecondaryResourceName  { get; init; } = string.Empty;
    public string SecondaryOutputPath    { get; init; } = string.Empty;
    /// <summary>
    /// True for any non-empty secondary resource name, whatever its output path holds.
    /// </summary>
    public bool   HasSecondary           => SecondaryResourceName.Length > 0;
}
