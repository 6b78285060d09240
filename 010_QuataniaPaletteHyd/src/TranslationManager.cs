/*
 * Translates Italian interface strings into English when a language file selects English. The
 * language and dictionary are static, so all instances share them once CreateDictionary has run.
 * Until then, and whenever Italian is set, TrMsg returns its input unchanged.
 */
using CADApplication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Quatania.PaletteHyd
{
    public class TranslationManager
    {
        private enum LANGUAGE { ITA, ENG}
        private static LANGUAGE lingua = LANGUAGE.ITA;
        private static Dictionary<string, List<string>> dizionario = new Dictionary<string, List<string>>();

        public TranslationManager()
        {
        }

        public void CreateDictionary()
        {
            // A filled dictionary means loading is done. Under Italian it stays empty, so each
            // call rereads the language file.
            if (dizionario.Count > 0)
                return;
            SetLanguage();
            if (lingua == LANGUAGE.ITA)
                return;            
            ReadDictionary();
        }

        private void SetLanguage()
        {
            lingua =  LANGUAGE.ITA;
            var pathLang = ProjectManager.CDProjectManager.Utils().GetCDPath() + "Language.set";
            if (System.IO.File.Exists(pathLang))
            {                
                var sr = new System.IO.StreamReader(pathLang);
                // Only a first line of exactly "ENG" selects English; a missing file or any other
                // line keeps Italian.
                if (sr.ReadLine() == "ENG")
                    lingua = LANGUAGE.ENG;
                sr.Close();
            }
        }

        private void ReadDictionary()
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            var fileName = "Quatania.PaletteHyd.Dizionario.txt";
            System.IO.Stream myStream = myAssembly.GetManifestResourceStream(fileName);
            var sr = new System.IO.StreamReader(myStream);
            if (sr != null)
            {
                var s = new string[] { "#" };
                // The resource's first line names the columns, separated by '#', and each column
                // becomes a list of its entries. Lines with a different number of fields are
                // dropped, so positions stay aligned across the lists.
                var keys = sr.ReadLine().Split(s, StringSplitOptions.None);
                for(int i = 0; i < keys.Length; i++) 
                {
                    dizionario.Add(keys[i], new List<string>());
                }
                while (!sr.EndOfStream)
                {
                    var d = sr.ReadLine().Split(s, StringSplitOptions.None);
                    if (d.Length == keys.Length)
                    {
                        for (int i = 0; i < d.Length; i++)
                        {
                            dizionario[keys[i]].Add(d[i]);
                        }
                    }
                }
                sr.Close();
            }
        }

        public string TrMsg(string val)
        {
            if (lingua== LANGUAGE.ITA)
                return val;
            if (lingua == LANGUAGE.ENG)
            {
                string v = val;
                var keys = dizionario.Keys;
                if (keys.Contains("ITA") && keys.Contains("ENG"))                
                {
                    var l1 = dizionario["ITA"];
                    var l2 = dizionario["ENG"];
                    // Finds the first match in the ITA column and returns the ENG entry at the
                    // same position. For example, with a header "ITA#ENG" and a row
                    // "Annulla#Cancel", TrMsg("Annulla") gives "Cancel". Text that is not found,
                    // or a dictionary lacking either column, returns the input.
                    var i = l1.IndexOf(val);
                    if (i >= 0 )
                        v = l2[i];         
                }
                return v;
            }
            return val;
        }
    }
}
