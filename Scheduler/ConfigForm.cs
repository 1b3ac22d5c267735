/*
 * Lists one editable row per profile setting and writes them all back on OK. The table's section,
 * entry and default triples are read in order: each row shows the stored value, or the default
 * when the profile lacks it. Only the value column can be edited, so a row is always saved under
 * the same section and entry it was read from. To add a setting, add a triple to the table.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
    /// <summary>
    /// The settings dialog: one row per profile entry the engine reads, shown with its current
    /// value (or the engine's default), all written back to the profile on OK.
    /// </summary>
    public class ConfigForm : Form
    {
        // section, entry, default (as the engine's LoadXmlProfile, Logger, Clock and simulator read them)
        private static readonly string[,] s_Settings = {
            { "engine", "sequencer", "2" },     // 1 = Simulator, 2 = ACP
            { "engine", "daylight dispatch", "False" },
            { "engine", "wake interval", "30" },
            { "engine", "sky condition", "1" },
            { "engine", "sun down altitude", "-12" },
            { "engine", "moon down altitude", "-2" },
            { "engine", "open before sunset", "60" },
            { "engine", "start in unsafe wx", "True" },
            { "engine", "close if idle hours", "0" },
            { "engine", "idle scope alt-az", "" },
            { "engine", "periodic autofocus interval", "0" },
            { "engine", "dusk flats", "False" },
            { "engine", "dawn flats", "False" },
            { "engine", "dawn calframes", "False" },
            { "engine", "rising plan delay", "True" },
            { "engine", "user priorities", "True" },
            { "engine", "ignore priority", "False" },
            { "engine", "weather resubmit", "True" },
            { "engine", "http command port", "9123" },
            { "engine", "max consecutive acq failures", "0" },
            { "engine", "sky server ID", "" },
            { "engine", "dead executable", "" },
            { "engine", "dead command line", "" },
            { "logger", "level", "2" },         // 0 Brief, 2 Normal, 3 Debug, 4 Extreme
            { "logger", "log directory", "" },
            { "clock", "real time", "True" },
            { "clock", "simulation time", DateTime.UtcNow.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture) },
            { "clock", "simulation rate", "1" },
            { "sim sequencer", "latitude", "34" },
            { "sim sequencer", "longitude", "-111" },
            { "sim sequencer", "elevation", "34" },
            { "sim sequencer", "has dome", "True" },
            { "sim sequencer", "horizon elevation", "25" },
            { "sim sequencer", "cloud probability", "0.01" },
            { "sim sequencer", "sunrise stop", "True" },
            { "email alerts", "enable emails", "False" },
            { "email alerts", "plan notices", "False" },
            { "email alerts", "weather changes", "True" },
            { "email alerts", "to address", "your@address.here" },
            { "email alerts", "mail server", "smtp.someserver.net" },
            { "email alerts", "transport security", "TLS" },
            { "email alerts", "username", "" },
            { "email alerts", "password", "" },
        };

        /// <summary>
        /// Row i of the grid matches row i of s_Settings, and Save reads the section and entry from
        /// cells 0 and 1 of each row.
        /// </summary>
        private readonly DataGridView m_Grid = new DataGridView();

        public ConfigForm()
        {
            Text = "Scheduler Settings";
            ClientSize = new Size(520, 480);
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Save reads the cells by index, so the columns must stay in this order: section 0,
            // entry 1, value 2.
            m_Grid.Columns.Add("section", "Section");
            m_Grid.Columns.Add("entry", "Setting");
            m_Grid.Columns.Add("value", "Value");
            // With section and entry locked, a value cannot be written back under a key it was not
            // read from.
            m_Grid.Columns[0].ReadOnly = m_Grid.Columns[1].ReadOnly = true;
            // GetLength(0) is the number of triples, and each triple's third field is passed as
            // the fallback value.
            for (int i = 0; i < s_Settings.GetLength(0); i++)
                m_Grid.Rows.Add(s_Settings[i, 0], s_Settings[i, 1],
                    Engine.Profile.GetValue(s_Settings[i, 0], s_Settings[i, 1], s_Settings[i, 2]));
            Button ok = new Button();
            ok.Text = "OK";
            ok.Dock = DockStyle.Bottom;
            // Save runs before DialogResult is set, because setting DialogResult on a modal dialog
            // closes it.
            ok.Click += delegate { Save(); DialogResult = DialogResult.OK; };
            Controls.Add(m_Grid);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        private void Save()
        {
            // EndEdit commits a cell that is still being edited. Without it, the text just typed
            // would not yet be in Cell.Value and would be lost.
            m_Grid.EndEdit();
            // Every row is written, unchanged ones included, so after OK the profile holds an
            // entry for each setting. A cleared cell (null Value) is stored as an empty string,
            // and every value is stored as text.
            foreach (DataGridViewRow r in m_Grid.Rows)
                Engine.Profile.SetValue((string)r.Cells[0].Value, (string)r.Cells[1].Value,
                    r.Cells[2].Value == null ? "" : r.Cells[2].Value.ToString());
        }
    }
}
