/*
 * Jobs and maps are .shp files in two work folders, and this dialog lets the operator pick one
 * action on them. The caller runs GestionMapPilotUpdate, which clears the last answer, sets both
 * titles, relists both folders and enables the close keys. It then calls ShowDialog and reads the
 * Resu fields, because no handler sets DialogResult. Names for a new job or a range are typed into
 * a CargarText dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace _GestionMapPilot
{
    /// <summary>
    /// The job manager. The operator starts a new job, opens one of the jobs folder, closes the
    /// open job, names the range worked, and loads or closes an application map. Each choice ends
    /// the dialog; what was chosen comes back in ResuKeyGestionJob/App/Range (Inerte when nothing
    /// was chosen there) with the job, map or range name in ResuItemSelectedJob/App/Range.
    /// </summary>
    public class GestionMapPilot : Form
    {
        /// <summary>
        /// After a showing, at most one state/name pair differs from Inerte and empty: each handler
        /// sets one pair and closes, and the X key sets none.
        /// </summary>
        public GestionMapStates ResuKeyGestionJob = GestionMapStates.Inerte;
        public GestionMapStates ResuKeyGestionApp = GestionMapStates.Inerte;
        public GestionMapStates ResuKeyGestionRange = GestionMapStates.Inerte;
        public string ResuItemSelectedJob = string.Empty;
        public string ResuItemSelectedApp = string.Empty;
        public string ResuItemSelectedRange = string.Empty;

        private Label LabelJobs;
        private Label LabelApps;
        private ListBox ListJobs;
        private ListBox ListApps;
        private Button ButtNewJob;
        private Button ButtOpenJob;
        private Button ButtCloseJob;
        private Button ButtRange;
        private Button ButtOpenApp;
        private Button ButtCloseApp;
        private Button ButtClose;

        /// <summary>
        /// registryName names the settings store the main window uses; the manager keeps its
        /// lists on disk and reads nothing from it.
        /// </summary>
        public GestionMapPilot(string registryName)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Two 388 px columns sit at x 6 and 406: titles at y 6, lists from 40 to 336, 124x82 keys
        /// at y 344 stepping by 130, and the range and X keys at y 432. StartPosition is Manual so
        /// the Location below is honoured. That Location centres the dialog with the outer Width
        /// and Height, which follow from the ClientSize line, so that line must come first.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(800, 520);
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            LabelJobs = NewLabel(new Point(6, 6));
            LabelApps = NewLabel(new Point(406, 6));
            ListJobs = NewList(new Point(6, 40));
            ListApps = NewList(new Point(406, 40));
            ButtNewJob = NewButton("+", new Point(6, 344), ButtNewJob_Click);
            ButtOpenJob = NewButton(">", new Point(136, 344), ButtOpenJob_Click);
            ButtCloseJob = NewButton("-", new Point(266, 344), ButtCloseJob_Click);
            ButtRange = NewButton("#", new Point(6, 432), ButtRange_Click);
            ButtOpenApp = NewButton(">", new Point(406, 344), ButtOpenApp_Click);
            ButtCloseApp = NewButton("-", new Point(536, 344), ButtCloseApp_Click);
            ButtClose = NewButton("X", new Point(666, 432), ButtClose_Click);
        }

        private Label NewLabel(Point location)
        {
            Label label = new Label();
            label.Location = location;
            label.Size = new Size(388, 30);
            label.ForeColor = Color.White;
            label.Font = new Font("Arial", 16f, FontStyle.Bold);
            this.Controls.Add(label);
            return label;
        }

        private ListBox NewList(Point location)
        {
            ListBox list = new ListBox();
            list.Location = location;
            list.Size = new Size(388, 296);
            list.Font = new Font("Arial", 18f, FontStyle.Bold);
            this.Controls.Add(list);
            return list;
        }

        private Button NewButton(string text, Point location, EventHandler click)
        {
            Button button = new Button();
            button.Location = location;
            button.Size = new Size(124, 82);
            button.BackColor = Color.White;
            button.ForeColor = Color.Navy;
            button.Font = new Font("Arial", 28f, FontStyle.Bold);
            button.Text = text;
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Prepares the dialog before each ShowDialog: the list titles, the jobs and maps on disk,
        /// and which close keys apply.
        /// </summary>
        public void GestionMapPilotUpdate(string jobsTitle, string appsTitle, bool jobOpen, bool appOpen)
        {
            // Resetting here means a showing closed with X reports Inerte even if an earlier
            // showing of this instance chose something.
            ResuKeyGestionJob = GestionMapStates.Inerte;
            ResuKeyGestionApp = GestionMapStates.Inerte;
            ResuKeyGestionRange = GestionMapStates.Inerte;
            ResuItemSelectedJob = string.Empty;
            ResuItemSelectedApp = string.Empty;
            ResuItemSelectedRange = string.Empty;
            LabelJobs.Text = jobsTitle;
            LabelApps.Text = appsTitle;
            // Both folders are re-read on every call, so files added since the last showing
            // appear.
            FillList(ListJobs, _MapJobJr.MapJobJr.PathWorks);
            FillList(ListApps, _ShpAppJr.ShpAppJr.PathWorks);
            ButtCloseJob.Enabled = jobOpen;
            ButtCloseApp.Enabled = appOpen;
        }

        /// <summary>
        /// Jobs and maps are the shape files of their folders, listed by name.
        /// </summary>
        private static void FillList(ListBox list, string folder)
        {
            // The list is cleared before the folder check, so a null or missing folder leaves it
            // empty rather than holding old names.
            list.Items.Clear();
            if (folder == null || !Directory.Exists(folder))
            {
                return;
            }
            // Only the top folder is searched. Sorting the full paths orders them by file name,
            // since all share one folder; for example, b.shp and a.shp list as a, b.
            string[] files = Directory.GetFiles(folder, "*.shp");
            Array.Sort(files);
            foreach (string file in files)
            {
                list.Items.Add(Path.GetFileNameWithoutExtension(file));
            }
        }

        /// <summary>
        /// The first numbered job name the jobs folder does not hold yet, as the main window
        /// names a job it starts itself.
        /// </summary>
        private static string NextFreeName()
        {
            // Counts up from 0 and returns the first name with no .shp file: if the names for 0
            // and 1 exist but not 2, the one for 2 is returned.
            int index = 0;
            while (true)
            {
                string name = StringTable.ee(1550419685) + index.ToString(StringTable.ee(1550419701));
                if (!File.Exists(_MapJobJr.MapJobJr.PathWorks + "\\" + name + ".shp"))
                {
                    return name;
                }
                index++;
            }
        }

        private void ButtNewJob_Click(object sender, EventArgs e)
        {
            _CargarText.CargarText text = new _CargarText.CargarText(LabelJobs.Text, NextFreeName());
            text.ShowDialog();
            // The entry is trimmed, so a blank one counts as empty; a cancel or an empty name
            // records nothing and keeps this dialog open.
            string name = text.ResuText.Text.Trim();
            bool resu = text.Resu && name != string.Empty;
            text.Close();
            if (resu)
            {
                ResuKeyGestionJob = GestionMapStates.New;
                ResuItemSelectedJob = name;
                Close();
            }
        }

        private void ButtOpenJob_Click(object sender, EventArgs e)
        {
            // With no selection the key does nothing. The cast holds because FillList adds only
            // strings.
            if (ListJobs.SelectedItem == null)
            {
                return;
            }
            ResuKeyGestionJob = GestionMapStates.Open;
            ResuItemSelectedJob = (string)ListJobs.SelectedItem;
            Close();
        }

        private void ButtCloseJob_Click(object sender, EventArgs e)
        {
            ResuKeyGestionJob = GestionMapStates.CloseMap;
            Close();
        }

        private void ButtRange_Click(object sender, EventArgs e)
        {
            // The range dialog is titled with the key's own text and starts blank; a named range
            // is reported as Open.
            _CargarText.CargarText text = new _CargarText.CargarText(ButtRange.Text, string.Empty);
            text.ShowDialog();
            string name = text.ResuText.Text.Trim();
            bool resu = text.Resu && name != string.Empty;
            text.Close();
            if (resu)
            {
                ResuKeyGestionRange = GestionMapStates.Open;
                ResuItemSelectedRange = name;
                Close();
            }
        }

        private void ButtOpenApp_Click(object sender, EventArgs e)
        {
            if (ListApps.SelectedItem == null)
            {
                return;
            }
            ResuKeyGestionApp = GestionMapStates.Open;
            ResuItemSelectedApp = (string)ListApps.SelectedItem;
            Close();
        }

        private void ButtCloseApp_Click(object sender, EventArgs e)
        {
            ResuKeyGestionApp = GestionMapStates.CloseMap;
            Close();
        }

        private void ButtClose_Click(object sender, EventArgs e)
        {
            // Closes with every state left Inerte.
            Close();
        }
    }
}
