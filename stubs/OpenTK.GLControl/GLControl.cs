// Plain stand-in for OpenTK's GLControl (the OpenTK.GLControl package is not served): a WinForms
// user control with the members the viewer calls; it creates no OpenGL context.
using System.Windows.Forms;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        public bool VSync { get; set; }

        public void MakeCurrent()
        {
        }

        public void SwapBuffers()
        {
        }
    }
}
