using System.Globalization;

namespace RaldaDor.CloudViewerApplication.Utilities
{
    public static class DoubleToMetersTextFormatter
    {
        /// <summary>
        /// Metres with three decimals (millimetres), e.g. 12.3456 gives "12.346".
        /// </summary>
        public static string Format(double value) => value.ToString("0.000", CultureInfo.InvariantCulture);
    }
}
