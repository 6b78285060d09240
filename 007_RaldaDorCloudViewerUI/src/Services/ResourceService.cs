/*
 * Looks up localized strings by name from the embedded resources compiled into this UI assembly.
 */
using System.Resources;
using RaldaDor.CloudViewerApplication.Interfaces;

namespace RaldaDor.CloudViewerUI.Services
{
    public class ResourceService : IResourceService
    {
        private const string k_resource_namespace = "RaldaDor.CloudViewerUI.Properties.Resources";
        private readonly ResourceManager _resourceManager;

        public ResourceService()
        {
            // The ResourceManager searches this class's own assembly under the fixed base name.
            // GetString therefore returns null for a name that does not exist there.
            _resourceManager = new ResourceManager(k_resource_namespace, GetType().Assembly);
        }

        public string GetString(string name)
        {
            return _resourceManager.GetString(name);
        }
    }
}
