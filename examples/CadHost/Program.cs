// Example host: plays the CAD host's part. It loads a drawing file into the CAD stand-in and runs
// a command as the CAD host would, then prints what the drawing holds.
using System;
using CADHost;

namespace CadHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2 || args[0] != "cdseresize")
            {
                Console.WriteLine("usage: CadHost.exe cdseresize <drawing file>");
                return 1;
            }
            Drawing.Load(args[1]);
            Quatania.CdSeResize.Start();
            foreach (var entity in Drawing.Entities)
                Console.WriteLine(entity);
            return 0;
        }
    }
}
