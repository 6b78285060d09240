/*
 * Forwards status text to two assignable delegates, one for system information and one for dynamic
 * information. The UI plugs its own output targets into these.
 */
using System;
using RaldaDor.CloudViewerApplication.Interfaces;

namespace RaldaDor.CloudViewerUI.Services
{
    public class StatusOutputService : IStatusOutput
    {
        public Action<string> WriteToSystemInfoHandler
        {
            set; get;
        }

        public Action<string> WriteToDynamicInfoHandler
        {
            set; get;
        }


        /// <summary>
        /// Text is silently dropped while no handler is assigned. Setting the property replaces any
        /// earlier handler rather than adding to it.
        /// </summary>
        public void WriteToSystemInfo(string text)
        {
            if (WriteToSystemInfoHandler != null)
                WriteToSystemInfoHandler(text);
        }

        public void WriteToDynamicInfo(string text)
        {
            if (WriteToDynamicInfoHandler != null)
                WriteToDynamicInfoHandler(text);
        }
    }
}
