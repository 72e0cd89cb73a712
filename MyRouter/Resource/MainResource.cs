/*
 * Typed access to the MainResource string table. Each property looks up its key in a
 * ResourceManager created on first use. Lookups follow the current UI culture and fall back to the
 * neutral resources.
 */
using System.Resources;

namespace MyRouter.Resource
{
    /// <summary>
    /// The program's language strings (MainResource.resx), for the members read by name.
    /// </summary>
    internal class MainResource
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the full name of the embedded resource, or lookups
                // throw MissingManifestResourceException.
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("MyRouter.Resource.MainResource", typeof(MainResource).Assembly);
                return _resourceManager;
            }
        }

        /// <summary>
        /// GetString returns null for a key that no culture's resources contain.
        /// </summary>
        internal static string btnConnect { get { return ResourceManager.GetString("btnConnect"); } }
        internal static string ContactingLicenseServer { get { return ResourceManager.GetString("ContactingLicenseServer"); } }
        internal static string NoInternetConnectionFound { get { return ResourceManager.GetString("NoInternetConnectionFound"); } }
        internal static string RemoveAllSelect { get { return ResourceManager.GetString("RemoveAllSelect"); } }
        internal static string SelectAllSelect { get { return ResourceManager.GetString("SelectAllSelect"); } }
        internal static string ServerErrorPleaseTryAgainLater { get { return ResourceManager.GetString("ServerErrorPleaseTryAgainLater"); } }
        internal static string UnableDetectAnInternetConnection { get { return ResourceManager.GetString("UnableDetectAnInternetConnection"); } }
        internal static string _UnableToConnectToTheInternet { get { return ResourceManager.GetString("_UnableToConnectToTheInternet"); } }
    }
}
