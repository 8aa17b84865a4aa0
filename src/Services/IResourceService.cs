/*
 * Copies a named embedded resource out to a file path.
 */
namespace FL27Switcher.Services;

public interface IResourceService
{
    void Extract(string resourceName, string destinationPath);
}
