/*
 * Shows a small, centred, fixed-size window with one message and no buttons, so whoever shows it
 * must also close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
    /// <summary>
    /// Shown by the engine while it attaches a sequencer.
    /// </summary>
    public class PleaseWaitForm : Form
    {
        public PleaseWaitForm()
        {
            Text = "Scheduler";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(240, 60);
            Label l = new Label();
            l.Text = "Connecting to the observatory, please wait...";
            l.Dock = DockStyle.Fill;
            l.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(l);
        }
    }
}
