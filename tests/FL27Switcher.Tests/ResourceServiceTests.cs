/*
 * Checks that ResourceService.Extract writes an embedded resource of its own assembly to a file,
 * comparing the file's bytes with the same resource read straight from the manifest. Each test
 * works in its own temp folder, which Dispose deletes along with its contents. The cases cover a
 * first write into folders that don't yet exist, an overwrite of that file, a name under another
 * prefix, and an unknown name that must fail without touching the target.
 */
using FL27Switcher.Services;
using Xunit;

namespace FL27Switcher.Tests;

public class ResourceServiceTests : IDisposable
{
    private const string Ns = "FL27Switcher.Resources";
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own GUID-named folder.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "fl27-" + Guid.NewGuid().ToString("N"));
    private readonly ResourceService _service = new();

    public void Dispose()
    {
        if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
    }

    private static byte[] ResourceBytes(string name)
    {
        // The null-forgiving operator means a wrong name fails here with a NullReferenceException
        // rather than yielding an empty array.
        using var stream = typeof(ResourceService).Assembly.GetManifestResourceStream(name)!;
        using var copy = new MemoryStream();
        stream.CopyTo(copy);
        return copy.ToArray();
    }

    [Fact]
    public void Extract_WritesResourceIntoNewFolder_ThenReplacesIt_LeavingNoTmp()
    {
        // Neither "download" nor its parent exists yet, so Extract must create the folders itself.
        var target = Path.Combine(_dir, "download", "SMK_Addtheme.cpk");

        _service.Extract($"{Ns}.SMK_Addtheme_blue.cpk", target);
        Assert.Equal(ResourceBytes($"{Ns}.SMK_Addtheme_blue.cpk"), File.ReadAllBytes(target));

        _service.Extract($"{Ns}.SMK_Addtheme_red.cpk", target);
        Assert.Equal(ResourceBytes($"{Ns}.SMK_Addtheme_red.cpk"), File.ReadAllBytes(target));
        // After an overwrite, no ".tmp" file may remain beside the target.
        Assert.False(File.Exists(target + ".tmp"));
    }

    [Fact]
    public void Extract_NameUnderAnotherPrefix_IsFoundByItsLastTwoParts()
    {
        var target = Path.Combine(_dir, "SPclassics.lua");

        // Only the last two dot-separated parts, "SPclassics_4B" and "lua", match a resource under
        // Ns, so "Other.Prefix" must be ignored.
        _service.Extract("Other.Prefix.SPclassics_4B.lua", target);

        Assert.Equal(ResourceBytes($"{Ns}.SPclassics_4B.lua"), File.ReadAllBytes(target));
    }

    [Fact]
    public void Extract_UnknownName_ThrowsNamingIt_AndLeavesDestinationAsItWas()
    {
        var target = Path.Combine(_dir, "data", "dt18_all.cpk");
        Directory.CreateDirectory(Path.GetDirectoryName(target)!);
        File.WriteAllText(target, "original");

        var ex = Assert.Throws<InvalidOperationException>(
            () => _service.Extract($"{Ns}.dt18_GP_FL99.cpk", target));

        Assert.Contains($"{Ns}.dt18_GP_FL99.cpk", ex.Message);
        // The old content must survive, so the failure has to come before anything is written to
        // the destination.
        Assert.Equal("original", File.ReadAllText(target));
        Assert.False(File.Exists(target + ".tmp"));
    }
}
