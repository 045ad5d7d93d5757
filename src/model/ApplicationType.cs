/*
 * Entry kinds; ImageSourceConverter gives Unknown, Undefined and InternetExplorer no image of
 * their own.
 */
namespace RalneTec.model
{
    public enum ApplicationType
    {
        Application,
        Website,
        Folder,
        Unknown,
        Undefined,
        Edge,
        InternetExplorer,
        Firefox,
        Chrome
    }
}
