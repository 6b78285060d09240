/*
 * Writes log messages through System.Diagnostics.Trace under an "Info" or "Error" category and
 * adjusts the shared Trace indent level around each message. SetLog only raises SetLogEvent for
 * whatever subscribers are attached.
 */
using System;
using RaldaDor.CloudViewerApplication.Interfaces;
using System.Diagnostics;

namespace RaldaDor.CloudViewerUI.Services
{
    public class LoggerService : ILogger
    {
        public event SetLogEventHandler SetLogEvent;

        public void LogInfo(string msg, LogIndent indent = LogIndent.None)
        {
            Log(msg, indent, "Info");
        }

        public void LogError(string msg, LogIndent indent)
        {
            
            Log(msg, indent, "Error");
        }

        /// <summary>
        /// A LogIndent whose int value is ±1 changes Trace.IndentLevel by that amount before the
        /// message is written. A value of ±2 changes it by half, so ±1, after the message. With
        /// value 1 the message itself is indented; with -2 the message keeps the old level and
        /// later lines drop one level. A null or empty msg writes nothing, but the indent still
        /// changes.
        /// </summary>
        public void Log(string msg, LogIndent indent, string category = "Info")
        {
            if (Math.Abs((int)indent) == 1)
                Trace.IndentLevel += (int)indent;

            if (!string.IsNullOrEmpty(msg))
                Trace.WriteLine(msg, category);

            if (Math.Abs((int)indent) == 2)
                Trace.IndentLevel += (int)indent / 2;
        }

        public void SetLog()
        {
            SetLogEvent?.Invoke();
        }

    }
       
}
