/*
 * Creates MainView instances exposed as ICloudViewerApp, with or without a culture string passed
 * to MainView.
 */
using RaldaDor.CloudViewerUI.Interfaces;
using RaldaDor.CloudViewerUI.Views;

namespace RaldaDor.CloudViewerUI.Factories
{
    public static class CloudViewerFactory
    {
        public static ICloudViewerApp Create() => new MainView(); 
        public static ICloudViewerApp Create(string culture) => new MainView(culture); 
    }
}
