/*
 * Fills two tick lists with every value of the controller's message enum and steering enum,
 * ticking the codes already in GuruCom's filter lists; the close key rebuilds both filter lists
 * from the ticks and saves them to files. A tick's position maps back to its code only because the
 * constructor adds items in the same Enum.GetValues order that the close key reads them back in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using _GuruCom;

namespace _GuruConfFilter
{
    /// <summary>
    /// Edits GuruCom's exclusion lists of the controller's page-30 messages: a ticked code is
    /// filtered out and raises no EventAgcFFF8P30. The lists take the ticks when the dialog closes.
    /// </summary>
    public class GuruConfFilter : Form
    {
        CheckedListBox listMessages;
        CheckedListBox listSteering;
        Button buttonClose;

        public GuruConfFilter(int Idioma)
        {
            InitializeComponent();
            // Centred only after InitializeComponent, because Width and Height come from the
            // ClientSize it sets.
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2);

            foreach (GuruCom.AGC.AGC_MESSAGES_E code in Enum.GetValues(typeof(GuruCom.AGC.AGC_MESSAGES_E)))
            {
                // The second argument ticks the item when the code is already filtered.
                listMessages.Items.Add(ItemText((int)code, code.ToString(), GuruCom.AGC.ListMESSAGES_E), GuruCom.ListFilterAGC_MESSAGES_E.Contains(code));
            }
            foreach (GuruCom.AGC.AGC_MESSAGE_STEERING_MESSAGE_E code in Enum.GetValues(typeof(GuruCom.AGC.AGC_MESSAGE_STEERING_MESSAGE_E)))
            {
                listSteering.Items.Add(ItemText((int)code, code.ToString(), GuruCom.AGC.ListSTEERING_MESSAGE_E), GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Contains(code));
            }
        }

        /// <summary>
        /// The code and its text in the chosen language when the main window has loaded the texts,
        /// else its name.
        /// </summary>
        static string ItemText(int code, string name, System.Collections.Generic.List<string> texts)
        {
            // The enum value indexes the text list: code 3 with ten texts loaded shows "3  " and
            // texts[3]. With no texts loaded, it shows the enum name.
            return code.ToString() + "  " + (code < texts.Count ? texts[code] : name);
        }

        void InitializeComponent()
        {
            listMessages = new CheckedListBox();
            listSteering = new CheckedListBox();
            buttonClose = new Button();
            SuspendLayout();

            listMessages.Font = new Font("Liberation Sans", 11F, FontStyle.Regular);
            listMessages.Location = new Point(4, 4);
            listMessages.Name = "listMessages";
            listMessages.Size = new Size(390, 390);
            listMessages.CheckOnClick = true;

            listSteering.Font = new Font("Liberation Sans", 11F, FontStyle.Regular);
            listSteering.Location = new Point(402, 4);
            listSteering.Name = "listSteering";
            listSteering.Size = new Size(390, 390);
            listSteering.CheckOnClick = true;

            buttonClose.BackColor = Color.White;
            buttonClose.Font = new Font("Liberation Sans", 12F, FontStyle.Bold);
            buttonClose.ForeColor = Color.Navy;
            buttonClose.Location = new Point(545, 400);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(250, 50);
            buttonClose.Text = "Close";
            buttonClose.Click += new EventHandler(buttonClose_Click);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Navy;
            ClientSize = new Size(798, 455);
            ControlBox = false;
            Controls.Add(listMessages);
            Controls.Add(listSteering);
            Controls.Add(buttonClose);
            Name = "GuruConfFilter";
            Text = "Guru CAN Filters";
            ResumeLayout(false);
        }

        void buttonClose_Click(object sender, EventArgs e)
        {
            Array messages = Enum.GetValues(typeof(GuruCom.AGC.AGC_MESSAGES_E));
            // Cleared and then refilled, so unticking a code removes it and each ticked index adds
            // its code once.
            GuruCom.ListFilterAGC_MESSAGES_E.Clear();
            foreach (int i in listMessages.CheckedIndices)
            {
                // Index i of the box is value i of Enum.GetValues, which is the order the
                // constructor added the items in.
                GuruCom.ListFilterAGC_MESSAGES_E.Add((GuruCom.AGC.AGC_MESSAGES_E)messages.GetValue(i));
            }
            Array steering = Enum.GetValues(typeof(GuruCom.AGC.AGC_MESSAGE_STEERING_MESSAGE_E));
            GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Clear();
            foreach (int i in listSteering.CheckedIndices)
            {
                GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Add((GuruCom.AGC.AGC_MESSAGE_STEERING_MESSAGE_E)steering.GetValue(i));
            }
            // Kept in the files the main window reloads both lists from when it applies the settings.
            _FileFuntions.FileFuntions.SaveBytesToFileTxt(GuruCom.ListFilterAGC_MESSAGES_E.ConvertAll(c => (byte)c).ToArray(), AppState.DataDirectory + "AGC_MESSAGES_Listfilter.txt");
            // Each code is written as a single byte.
            _FileFuntions.FileFuntions.SaveBytesToFileTxt(GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.ConvertAll(c => (byte)c).ToArray(), AppState.DataDirectory + "AGC_MESSAGE_STEERING_MESSAGE_E_Listfilter.txt");
            Close();
        }
    }
}
