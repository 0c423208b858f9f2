// Stand-in for the VSTO runtime (Microsoft.Office.Tools, Microsoft.Office.Tools.Ribbon): the add-in base,
// its task panes and the ribbon controls that designer-style code uses. Office's ribbon UI can't run
// here; a host (stubs/ExcelHost) shows the controls, follows their Enabled state and raises their clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public abstract class AddInBase
    {
        public event EventHandler Startup;
        public event EventHandler Shutdown;

        public CustomTaskPaneCollection CustomTaskPanes { get; } = new CustomTaskPaneCollection();

        // The ribbons the add-in made; Office shows them.
        public IList<RibbonBase> Ribbons { get; private set; } = new List<RibbonBase>();

        // What Office does when it loads and unloads the add-in.
        public void Start()
        {
            Initialize();
            Ribbons = CreateRibbonObjects();
            foreach (RibbonBase ribbon in Ribbons)
            {
                ribbon.OnLoad();
            }
            Startup?.Invoke(this, EventArgs.Empty);
        }

        public void Stop()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Initialize()
        {
        }

        protected virtual RibbonBase[] CreateRibbonObjects() => new RibbonBase[0];
    }

    /// <summary>
    /// Only keeps the control, title and window, and nothing shows the pane. VSTO's Visible, Width
    /// and DockPosition are absent.
    /// </summary>
    public class CustomTaskPane
    {
        internal CustomTaskPane(UserControl control, string title, object window)
        {
            Control = control;
            Title = title;
            Window = window;
        }

        public UserControl Control { get; }
        public string Title { get; }
        public object Window { get; }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        private readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();

        public int Count => panes.Count;

        /// <summary>
        /// Without a window this stores null, where VSTO ties the pane to the active window.
        /// </summary>
        public CustomTaskPane Add(UserControl control, string title, object window = null)
        {
            var pane = new CustomTaskPane(control, title, window);
            panes.Add(pane);
            return pane;
        }

        public IEnumerator<CustomTaskPane> GetEnumerator() => panes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control)
        {
            Control = control;
        }

        public RibbonControl Control { get; }
    }

    public abstract class RibbonControl
    {
        private bool enabled = true;

        public string Name { get; set; }
        public string Label { get; set; }

        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                EnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // Lets a host follow the state (the ribbon's own drawing, in Office).
        public event EventHandler EnabledChanged;
    }

    public class RibbonButton : RibbonControl
    {
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;

        // What Office does when the user clicks the button.
        public void PerformClick()
        {
            if (Enabled)
            {
                Click?.Invoke(this, new RibbonControlEventArgs(this));
            }
        }
    }

    public class RibbonMenu : RibbonControl
    {
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonGroup : RibbonControl
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonTab : RibbonControl
    {
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public abstract class RibbonBase : System.ComponentModel.Component
    {
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event EventHandler Load;

        public void OnLoad()
        {
            Load?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RibbonCollectionBase
    {
        private readonly List<RibbonBase> ribbons;

        public RibbonCollectionBase(params RibbonBase[] ribbons)
        {
            this.ribbons = new List<RibbonBase>(ribbons);
        }

        public RibbonBase[] ToArray() => ribbons.ToArray();

        public T GetRibbon<T>() where T : RibbonBase
        {
            return ribbons.Find(r => r is T) as T;
        }
    }
}
