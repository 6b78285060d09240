/*
 * Stores RGB as floats, and FromBytes maps each byte to 0–1 by dividing by 255.
 */
namespace RaldaDor.ClouldViewerDomain.Entities
{
    public class GeometryColor
    {
		public float R { get; set; }
		public float G { get; set; }
		public float B { get; set; }

		public static GeometryColor FromBytes(byte r, byte g, byte b) => new GeometryColor
		{
			R = r / 255f,
			G = g / 255f,
			B = b / 255f
		};


		/// <summary>
		/// Truncates rather than rounds, so 0.5f becomes 127.5 and then 127.
		/// </summary>
		public static byte ToByte(float value) => (byte)(value * 255);
	}
}
