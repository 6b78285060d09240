using System.Diagnostics;
using System.Windows.Controls;

namespace RaldaDor.CloudViewerUI.Log
{
    /// <summary>
    /// Writes the trace lines into the log box, on the box's own thread.
    /// </summary>
    public class TextBoxTraceListener : TraceListener
    {
        private readonly RichTextBox _textBox;

        public TextBoxTraceListener(RichTextBox textBox)
        {
            _textBox = textBox;
        }

        public override void Write(string message)
        {
            _textBox.Dispatcher.Invoke(() =>
            {
                _textBox.AppendText(message);
                _textBox.ScrollToEnd();
            });
        }

        public override void WriteLine(string message) => Write(new string(' ', IndentLevel * IndentSize) + message + "\r");
    }
}
