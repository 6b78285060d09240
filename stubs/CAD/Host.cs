// Plain stand-in for the CAD host's application services, palettes and project manager: the
// active document is the drawing held by CADHost.Drawing. Commands sent to the command line are
// recorded, not run.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Quatania.CADInterfaceMgd;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public string Name => CADHost.Drawing.Path;
        public bool IsNamedDrawing => CADHost.Drawing.Path != "";
        public object Database { get; } = new object();
        public EditorInput.Editor Editor { get; } = new EditorInput.Editor();
        public List<string> SentCommands { get; } = new List<string>();

        /// <summary>
        /// Raised when the user's pick changes; Editor.SelectImplied gives what is picked now.
        /// </summary>
        public event EventHandler ImpliedSelectionChanged;

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) => SentCommands.Add(command);

        /// <summary>
        /// The user picks these entities (none clears the pick).
        /// </summary>
        public void Pick(params IEntityIDMgd[] ids)
        {
            Editor.Picked = ids;
            ImpliedSelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; set; }
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public Document Document { get; }

        public DocumentCollectionEventArgs(Document document)
        {
            Document = document;
        }
    }

    public class DocumentDestroyedEventArgs : EventArgs
    {
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);

    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection { MdiActiveDocument = new Document() };
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        internal IEntityIDMgd[] Picked { get; set; } = new IEntityIDMgd[0];

        public IEntityIDMgd[] SelectImplied() => Picked;
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// Names the command that runs a method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public string GlobalName { get; }

        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }
    }
}

namespace Autodesk.AutoCAD.Windows
{
    public enum StateEventIndex { Show, Hide }

    public class PaletteSetStateEventArgs : EventArgs
    {
        public StateEventIndex NewState { get; set; }
    }
}

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>
    /// Placeholder: the add-on imports this namespace without using a member of it.
    /// </summary>
    internal static class Placeholder { }
}

namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>
    /// Placeholder: the add-on imports this namespace without using a member of it.
    /// </summary>
    internal static class Placeholder { }
}

namespace CADApplication
{
    /// <summary>
    /// Placeholder: the add-on imports this namespace without using a member of it.
    /// </summary>
    internal static class Placeholder { }
}

namespace CADGeometry
{
    /// <summary>
    /// Placeholder: the add-on imports this namespace without using a member of it.
    /// </summary>
    internal static class Placeholder { }
}

namespace Quatania.CDPalette
{
    public interface ICDPaletteSet
    {
        string PaletteName { get; }
        CDPaletteSet PaletteSet { get; set; }
        void Close();
    }

    /// <summary>
    /// The host's palette window: holds the add-on's palettes as tabs of one form.
    /// </summary>
    public class CDPaletteSet
    {
        private readonly Form _form = new Form { Width = 320, Height = 640 };
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };

        public event DocumentCollectionEventHandler DwgBecameCurrent;
        public event DocumentDestroyedEventHandler DwgDestroyed;

        public CDPaletteSet(string name)
        {
            _form.Text = name;
            _form.Controls.Add(_tabs);
        }

        public bool Visible
        {
            get => _form.Visible;
            set => _form.Visible = value;
        }

        public void AddPalette(ICDPaletteSet palette)
        {
            var page = new TabPage(palette.PaletteName) { Name = palette.PaletteName };
            var control = (Control)palette;
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            _tabs.TabPages.Add(page);
            palette.PaletteSet = this;
        }

        public void RemovePalette(string name)
        {
            // Mono's TabControl fails when the page it removes holds the focus: the tabs take it first.
            _form.ActiveControl = _tabs;
            _tabs.TabPages.RemoveByKey(name);
            if (_tabs.TabPages.Count == 0)
                _form.Close();
        }

        public DocumentCollection GetDwgManager() => Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
    }
}

namespace Quatania.ProjectManager
{
    public static class CDProjectManager
    {
        /// <summary>
        /// The program folder that the host has set up (ending with a separator), or null.
        /// </summary>
        public static string CDPath { get; set; }

        public static bool IsCDInizializzato() => !string.IsNullOrEmpty(CDPath);

        public static CDUtils Utils() => new CDUtils();
    }

    public class CDUtils
    {
        public string GetCDPath() => CDProjectManager.CDPath ?? "";
    }
}
