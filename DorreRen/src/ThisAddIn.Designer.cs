// The half of the add-in class that VSTO generates (ThisAddIn.Designer.cs, Globals): written here for the
// stand-in runtime in stubs/Office, which plays VSTO's part.
using System.Runtime.CompilerServices;
using Microsoft.Office.Tools.Ribbon;
using ValteTro.Tools;
using Excel = Microsoft.Office.Interop.Excel;

[assembly: InternalsVisibleTo("Tests")]

namespace DorreRen
{
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Excel.Application Application;

        public ThisAddIn(Excel.Application application)
        {
            this.Application = application;
        }

        protected override void Initialize()
        {
            Globals.ThisAddIn = this;
            Globals.Ribbons = new ThisRibbonCollection(new MainRibbon());
            this.InternalStartup();
        }

        protected override RibbonBase[] CreateRibbonObjects()
        {
            return Globals.Ribbons.ToArray();
        }
    }

    internal sealed partial class Globals
    {
        internal static ThisAddIn ThisAddIn;

        internal static ThisRibbonCollection Ribbons;
    }

    internal sealed partial class ThisRibbonCollection : RibbonCollectionBase
    {
        internal ThisRibbonCollection(params RibbonBase[] ribbons) : base(ribbons)
        {
        }

        internal MainRibbon MainRibbon
        {
            get { return this.GetRibbon<MainRibbon>(); }
        }
    }
}
