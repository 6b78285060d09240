// runepanet.exe: small working replacement of the EPANET command-line runner. It hands the .inp
// to epanet-js through runepanet.mjs (run by node) and prints the report, which the script also
// writes to the .rpt named by the second argument; node's own errors are printed after it.
// Usage: runepanet.exe <file.inp> <file.rpt>
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace RunEpanet
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var scriptDir = Assembly.GetExecutingAssembly().GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "ScriptDir").Value;
            var node = new ProcessStartInfo("node", $"\"{Path.Combine(scriptDir, "runepanet.mjs")}\" " + string.Join(" ", args.Select(a => $"\"{a}\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(node))
            {
                var errors = process.StandardError.ReadToEndAsync();
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                    Console.WriteLine(line);
                process.WaitForExit();
                Console.Write(errors.Result);
                return process.ExitCode;
            }
        }
    }
}
