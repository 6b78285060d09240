// Example host: plays the CAD host's part. It loads a drawing file into the CAD stand-in or opens a
// screen, runs a command as the CAD host would, then prints what changed.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CADHost;
using CDQtr;
using Quatania.CDTranslatorMgd;

namespace CadHost
{
    public static class Program
    {
        private const string k_usage = "usage: CadHost.exe cdseresize <drawing file> | elementdata <ELEMENT name>";

        [STAThread]
        public static int Main(string[] args)
        {
            switch (args.Length == 2 ? args[0] : "")
            {
                case "cdseresize":
                    Drawing.Load(args[1]);
                    Quatania.CdSeResize.Start();
                    foreach (var entity in Drawing.Entities)
                        Console.WriteLine(entity);
                    return 0;
                case "elementdata":
                    return ElementData((UC_ElementData.ELEMENT)Enum.Parse(typeof(UC_ElementData.ELEMENT), args[1]));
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
    }
}
