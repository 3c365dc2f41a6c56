// Stands in for the DevExpress types of DevExpress.XtraTab (XtraTabControl, XtraTabPage): a Windows Forms
// TabControl and its TabPages.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage _pending;

        /// <summary>A page chosen before it is added (as designer code does) is selected once it is added.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && !TabPages.Contains(value)) _pending = value;
                else SelectedTab = value;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != _pending) return;
            _pending = null;
            SelectedTab = (TabPage)e.Control;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraTabPage : TabPage { }
}
