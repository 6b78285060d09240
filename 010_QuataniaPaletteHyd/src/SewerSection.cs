namespace Quatania.PaletteHyd
{
    /// <summary>
    /// A cross-section of the sections catalogue; values are kept as the catalogue writes them.
    /// </summary>
    public class SewerSection
    {
        public string Name { get; set; } = "";
        public string Forma { get; set; } = "";
        public string Geom1 { get; set; } = "0";
        public string Geom2 { get; set; } = "0";
        public string Geom3 { get; set; } = "0";
        public string Geom4 { get; set; } = "0";
        public string Barrels { get; set; } = "1";
        public string Materiale { get; set; } = "";
        public string Spessore { get; set; } = "";
        public string Curva { get; set; } = "";
        public string Manning { get; set; } = "";
    }
}
