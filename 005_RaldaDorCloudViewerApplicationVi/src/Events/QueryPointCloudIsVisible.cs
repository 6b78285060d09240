namespace RaldaDor.CloudViewerApplication.Events
{
    public class QueryPointCloudIsVisible
    {
        /// <summary>
        /// Set by the subscriber that knows the cloud; stays false when nobody answers.
        /// </summary>
        public bool IsVisible { get; set; }
    }
}
