/*
 * Reads metadata from a PLY file through the native readply.dll. GetMetadata passes the path and
 * the three offsets by reference, gets two strings back in StringBuilder buffers, throws
 * IOException on a nonzero status, and returns the trimmed strings.
 */
using RaldaDor.Ply.Interfaces;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace RaldaDor.Ply.Facades
{
    public class PlyFacade : IPlyFacade
    {
        [DllImport("readply.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetPlyMetadata(
            [MarshalAs(UnmanagedType.LPWStr)] string filename,
            [MarshalAs(UnmanagedType.R8)] ref double x,
            [MarshalAs(UnmanagedType.R8)] ref double y,
            [MarshalAs(UnmanagedType.R8)] ref double z,
            StringBuilder refSys,
            StringBuilder geoIdCode);

        public void GetMetadata(string filePath, ref double xOffset, ref double yOffset, ref double zOffset, ref string refSys, ref string geoIdCode)
        {
            // Each buffer starts with a capacity of 64 characters, which is the space handed to
            // the native call for that string.
            var refSysBuilder = new StringBuilder(64);
            var geoIdCodeBuilder = new StringBuilder(64);

            var result = GetPlyMetadata(filePath, ref xOffset, ref yOffset, ref zOffset, refSysBuilder, geoIdCodeBuilder);
            // A status other than 0 means the reader failed (e.g. a missing or unreadable file).
            if (result != 0)
                throw new IOException($"readply.dll status {result}");

            // The ref strings are set only after a zero status. Trim removes leading and trailing
            // whitespace.
            refSys = refSysBuilder.ToString().Trim();
            geoIdCode = geoIdCodeBuilder.ToString().Trim();
        }
    }
}
