/*
 * Writes embedded resources of the running assembly to disk: Extract streams one into a sibling
 * .tmp file and then moves it over the destination, while OpenResource resolves the name and falls
 * back to a suffix match.
 */
using System.IO;
using System.Reflection;

namespace FL27Switcher.Services;

public class ResourceService : IResourceService
{
    private readonly Assembly _assembly = Assembly.GetExecutingAssembly();

    public void Extract(string resourceName, string destinationPath)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(destinationPath)!);
        var tempPath = destinationPath + ".tmp";
        try
        {
            using (var source = OpenResource(resourceName))
            using (var target = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
            {
                source.CopyTo(target);
            }
            // The overwrite flag lets a repeat extraction replace an existing file, and the
            // destination changes only after the full copy has succeeded.
            File.Move(tempPath, destinationPath, true);
        }
        finally
        {
            // After a failed copy or move, the partial temp file is removed here.
            if (File.Exists(tempPath)) File.Delete(tempPath);
        }
    }

    private Stream OpenResource(string resourceName)
    {
        var stream = _assembly.GetManifestResourceStream(resourceName);
        if (stream != null) return stream;

        var lastDot   = resourceName.LastIndexOf('.');
        // Takes the last two dot-separated segments, so "A.B.file.dat" gives "file.dat"; with only
        // one dot, the whole name is used.
        var nameStart = resourceName.LastIndexOf('.', lastDot - 1);
        var fileName  = resourceName[(nameStart + 1)..];
        var match = _assembly.GetManifestResourceNames()
            .FirstOrDefault(n => n.EndsWith(fileName, StringComparison.OrdinalIgnoreCase));
        if (match != null) return _assembly.GetManifestResourceStream(match)!;

        var available = string.Join("\n  ", _assembly.GetManifestResourceNames());
        throw new InvalidOperationException($"Embedded resource not found: {resourceName}\nAvailable:\n  {available}");
    }
}
