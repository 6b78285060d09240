/*
 * Runs an external network solver on an input file and shows its console output in a read-only
 * box. Init must be called first: it stores the file names and checks that runepanet.exe and
 * epanet2.dll exist under the program path. It returns 1 when both are found, or 0 after showing a
 * message. Showing the form then starts the run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Quatania.PaletteHyd
{
    public partial class FormCalcEpanet : Form
    {
        private string inp;
        private string nomerete;
        private TranslationManager diz;

        private string runepanet = "";
        private string epanetdll = "";

        public FormCalcEpanet()
        {
            InitializeComponent();
            Shown += new EventHandler(Form_Shown);
        }

        public int Init(string _inp, string _nomerete, TranslationManager _diz)
        {
            inp = _inp;
            nomerete = _nomerete;
            diz = _diz;
            Text = diz.TrMsg("Calcolo rete -> ") + nomerete;
            var p = ProjectManager.CDProjectManager.Utils().GetCDPath();
            runepanet = p + "epa-cd\\runepanet.exe";
            epanetdll = p + "epa-cd\\epanet2.dll";
            if (!File.Exists(runepanet))
            {
                MessageBox.Show(diz.TrMsg("File non trovato:\n") + runepanet, "CIVIL Design");
                return 0;
            }
            if (!File.Exists(epanetdll))
            {
                MessageBox.Show(diz.TrMsg("File non trovato:\n") + epanetdll, "CIVIL Design");
                return 0;
            }
            return 1;
        }


        public void Form_Shown(object sender, EventArgs e)
        {
            Calculate();
        }

        private void Calculate()
        {
            ProcessStartInfo procStartInfo = new ProcessStartInfo();
            procStartInfo.FileName = runepanet;
            // The report path replaces the last three characters of the input path, so "net.inp"
            // gives "net.rpt". Both paths are quoted so that paths with spaces stay one argument
            // each.
            procStartInfo.Arguments = quoteString(inp) + " " + quoteString(inp.Substring(0, inp.Length - 3) + "rpt");
            procStartInfo.UseShellExecute = false;
            procStartInfo.RedirectStandardOutput = true;
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo = procStartInfo;
            proc.Start();
            String line = "";
            var sr = proc.StandardOutput;
            // Output is read synchronously on the UI thread until the solver closes its stream, so
            // the dialog is busy for the whole run; WaitForExit comes once output has ended.
            while ((line = sr.ReadLine()) != null)
            {
                rtb.AppendText(line + "\n");
            }
            proc.WaitForExit();            
            proc.Dispose();
        }

        private string quoteString(string str)
        {
            return "\"" + str + "\"";
        }

    }
}
