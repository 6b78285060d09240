// Example host: plays the CAD host's part. It loads a drawing file into the CAD stand-in or opens a
// screen, runs a command as the CAD host would, then prints what changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CADHost;
using CDQtr;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.PaletteHyd;
using Quatania.ProjectManager;

namespace CadHost
{
    public static class Program
    {
        private const string k_usage = "usage: CadHost.exe cdseresize <drawing file> | elementdata <ELEMENT name> | cdpalsew <drawing.dwg> | acq3d | calcepanet <file.inp>";

        [STAThread]
        public static int Main(string[] args)
        {
            // The host's program folder, with its catalogues and the EPANET runner.
            CDProjectManager.CDPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CD") + Path.DirectorySeparatorChar;
            switch (args.Length > 0 ? args[0] : "")
            {
                case "cdseresize" when args.Length == 2:
                    Drawing.Load(args[1]);
                    Quatania.CdSeResize.Start();
                    foreach (var entity in Drawing.Entities)
                        Console.WriteLine(entity);
                    return 0;
                case "elementdata" when args.Length == 2:
                    return ElementData((UC_ElementData.ELEMENT)Enum.Parse(typeof(UC_ElementData.ELEMENT), args[1]));
                case "cdpalsew" when args.Length == 2:
                    return SewerPalette(args[1]);
                case "acq3d":
                    return Acq3D();
                case "calcepanet" when args.Length == 2:
                    return CalcEpanet(Path.GetFullPath(args[1]));
                default:
                    Console.WriteLine(k_usage);
                    return 1;
            }
        }

        /// <summary>
        /// The annotation grid in a form, as the add-on's dialog holds it; the settings are printed
        /// when the form closes.
        /// </summary>
        private static int ElementData(UC_ElementData.ELEMENT element)
        {
            var qtman = new QtrManager();
            var control = new UC_ElementData(element, qtman, IDizionarioFactoryMgd.getFactory().getDizionario("cdqtr.dll"),
                new List<string> { "CONTINUOUS", "DASHED", "HIDDEN" }) { Dock = DockStyle.Fill };
            var form = new Form { Text = element.ToString(), ClientSize = new System.Drawing.Size(420, 420) };
            form.Controls.Add(control);
            control.Init();
            // As the dialog's OK would: the grid's current edit is validated before the settings are read.
            form.FormClosing += (sender, e) => ((DataGridView)control.Controls.Find("dgv", true)[0]).CurrentCell = null;
            Application.Run(form);
            Print("", qtman);
            return 0;
        }

        private static void Print(string prefix, object settings)
        {
            foreach (var field in settings.GetType().GetFields())
            {
                var value = field.GetValue(settings);
                if (value is int || value is double || value is string)
                    Console.WriteLine($"{prefix}{field.Name} = {value}");
                else
                    Print(prefix + field.Name + ".", value);
            }
        }

        /// <summary>
        /// Runs the palette's command on the drawing; the list beside it is the drawing's sewer
        /// elements, and choosing one picks it as the CAD host would. The picked element's data is
        /// printed when the pick changes, so what the palette wrote back shows.
        /// </summary>
        private static int SewerPalette(string drawing)
        {
            Drawing.Load(drawing);
            CDPaletteCommand.CDPalSew();
            var dwg = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var list = new ListBox { Dock = DockStyle.Fill };
            list.Items.Add("(nessuno)");
            list.Items.AddRange(Drawing.Entities.Where(e => e.Type == "SEWER").Select(e => (object)e.Name).ToArray());
            Entity picked = null;
            list.SelectedIndexChanged += (sender, e) =>
            {
                if (picked != null)
                    Console.WriteLine("picked " + picked);
                picked = Drawing.Entities.FirstOrDefault(en => en.Type == "SEWER" && en.Name == (string)list.SelectedItem);
                if (picked == null)
                    dwg.Pick();
                else
                    dwg.Pick(new EntityIDMgd(picked));
            };
            var form = new Form { Text = "CAD: " + Path.GetFileName(drawing), Width = 220, Height = 400, StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(340, 0) };
            form.Controls.Add(list);
            form.FormClosed += (sender, e) =>
            {
                if (picked != null)
                    Console.WriteLine("picked " + picked);
                foreach (var command in dwg.SentCommands)
                    Console.WriteLine("command " + command.Trim());
            };
            Application.Run(form);
            return 0;
        }

        private static int Acq3D()
        {
            var diz = new TranslationManager();
            diz.CreateDictionary();
            using (var form = new FormAcq3D(diz))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return 1;
                Console.WriteLine($"X = {form.GetX()}  Y = {form.GetY()}  H = {form.GetH()}  sp = {form.Getsp()}  resolve = {form.GetResolveInterfere()}");
            }
            return 0;
        }

        /// <summary>
        /// The EPANET window as the host's command opens it: Init, then shown when Init succeeds.
        /// </summary>
        private static int CalcEpanet(string inp)
        {
            var diz = new TranslationManager();
            diz.CreateDictionary();
            using (var form = new FormCalcEpanet())
            {
                if (form.Init(inp, Path.GetFileNameWithoutExtension(inp), diz) != 1)
                    return 1;
                form.ShowDialog();
            }
            return 0;
        }
    }
}
