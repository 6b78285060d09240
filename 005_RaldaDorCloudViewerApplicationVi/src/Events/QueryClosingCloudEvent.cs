namespace RaldaDor.CloudViewerApplication.Events
{
    public class QueryClosingCloudEvent
    {
        /// <summary>
        /// Set to true by a subscriber to keep the cloud open.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
