using System.Windows.Forms;
using RaltaLia.Windows.Forms;

namespace RaltaLia.GarmeTec
{
    /// <summary>
    /// The main window's panel that shows the settings of one 9063 position in a property grid.
    /// </summary>
    public class GarmeTecSettingsPanel : Panel
    {
        private PropertyGrid grid;
        private LVLabel serialLabel;

        public GarmeTecSettingsPanel()
        {
            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            serialLabel = new LVLabel();
            serialLabel.Dock = DockStyle.Top;
            serialLabel.Height = 20;
            Controls.Add(grid);
            Controls.Add(serialLabel);
        }

        public GarmeTecNewSettings Settings
        {
            get { return (GarmeTecNewSettings)grid.SelectedObject; }
        }

        public void InitGrid(GarmeTecNewSettings settings)
        {
            OnUiThread(delegate { grid.SelectedObject = settings; });
        }

        public void RefreshGrid()
        {
            OnUiThread(delegate { grid.Refresh(); });
        }

        public void SetSerialNumber(string text)
        {
            OnUiThread(delegate { serialLabel.Text = text; });
        }

        /// <summary>
        /// Instruments call in from other threads, possibly while the window's thread waits for
        /// them, so their changes are queued to that thread.
        /// </summary>
        private void OnUiThread(MethodInvoker action)
        {
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }
}
