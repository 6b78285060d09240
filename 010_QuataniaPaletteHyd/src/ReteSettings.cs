namespace Quatania.PaletteHyd
{
    /// <summary>
    /// A sewer network of the drawing and the settings the palette reads.
    /// </summary>
    public class ReteSettings
    {
        public string NomeRete { get; set; } = "";
        /// <summary>
        /// Edits of link geometry are checked against the node depths.
        /// </summary>
        public bool IsGeomCheck { get; set; }
        /// <summary>
        /// The network's runoff comes from subcatchments.
        /// </summary>
        public bool IsSubc { get; set; }
        /// <summary>
        /// 0 when the network has no classic (rational method) runoff.
        /// </summary>
        public int IsClassic { get; set; }
    }
}
