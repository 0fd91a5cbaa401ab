/*
 * Drives the program's modal dialogs from start to finish. Each test registers a handler with
 * WhenShown before the blocking ShowDialog, or before a call that opens a dialog. The handler
 * reads the dialog's controls and taps keys, clicks buttons or calls mouse handlers until the
 * dialog closes. Once the call returns, the test checks the Resu* results the dialog left behind.
 * The Mensaje tests write the message file beside the program and delete it in finally blocks, so
 * no test sees another test's file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using _CargarNum;
using _CargarText;
using _CPorts;
using _CreateDirectoryMax7;
using _MensajesPro;
using _ReportInfoMax7;
using _SelectColor;
using _SelectItemFromList;
using _SetItemsFromList;
using _TeclaConfIbTdLight;

using static FieldTerminal.Tests.Ui;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The dialogs are shown modally as the screens show them; a timer on the same thread waits for
    /// each one to open and then taps its keys.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Searches only the form's direct children, so a button inside a panel is not found. With
        /// no match it throws InvalidOperationException carrying the text, and the file list test
        /// relies on that to prove an entry is absent.
        /// </summary>
        static Button ButtonWithText(Form form, string text)
        {
            foreach (Control c in form.Controls)
            {
                if (c is Button && c.Text == text) return (Button)c;
            }
            throw new InvalidOperationException(text);
        }

        /// <summary>
        /// CodeBase is a file URI, so it goes through Uri.LocalPath to become a path before its
        /// folder is taken.
        /// </summary>
        static string MessagesFile()
        {
            // The file's name is a hidden string: its token, right after the program's folder.
            string dir = Path.GetDirectoryName(new Uri(typeof(Mensaje).Assembly.CodeBase).LocalPath);
            return dir + "-1029591289";
        }

        [Fact]
        public void MensajeShowsMessageNAndCloses()
        {
            string file = MessagesFile();
            File.WriteAllText(file, "0\tzero\tcero\n1\tCaption one\tTitulo uno\n2\tText two\tTexto dos\n");
            try
            {
                string caption = null, text = null;
                // The handler only reads the box and never closes it, so the call below returns
                // only through the box's own timed close.
                WhenShown<CMensajeOK>(f => { caption = f.Text; text = f.label1.Text; });
                // The fourth argument starts the box's own three-second close.
                new Mensaje().MostrarOK(1, 1, 2, true);
                Assert.Equal("Titulo uno", caption);
                Assert.Equal("Texto dos", text);
            }
            finally
            {
                // Deleting in finally keeps a failed assertion from leaving the file behind for
                // MensajeWithoutFileOrLineShowsFallback, which expects none.
                File.Delete(file);
            }
        }

        [Fact]
        public void MensajeWithoutFileOrLineShowsFallback()
        {
            string file = MessagesFile();
            // File.Delete does nothing when the file is absent, so this line only makes sure the
            // first call finds no file.
            File.Delete(file);
            string text = null;
            WhenShown<CMensajeOK>(f => { text = f.label1.Text; f.Close(); });
            new Mensaje().MostrarOK(0, 1, 2);
            // With no file to read, the text is the fixed token string rather than any line's
            // column.
            Assert.Equal("-1029591321", text);

            // A language column the line lacks also shows the fallback.
            File.WriteAllText(file, "0\tzero\n1\tone\n");
            try
            {
                WhenShown<CMensajeOK>(f => { text = f.label1.Text; f.Close(); });
                new Mensaje().MostrarOK(3, 0, 1);
                Assert.Equal("-1029591321", text);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MensajeSiNoReturnsTheHalfTapped()
        {
            foreach (bool yes in new[] { true, false })
            {
                WhenShown<CMensajeOnOff>(f =>
                {
                    PictureBox picture = Field<PictureBox>(f, "pictureBox1");
                    // x lies at three quarters of the width for yes and one quarter for no (for
                    // example 150 or 50 for a 200-pixel picture), well inside each half.
                    int x = yes ? picture.Width * 3 / 4 : picture.Width / 4;
                    Invoke(f, "PictureBox1_MouseDown", picture, new MouseEventArgs(MouseButtons.Left, 1, x, 10, 0));
                });
                // MostrarSiNo blocks until the mouse-down closes the box, then returns true for
                // the right half and false for the left.
                Assert.Equal(yes, new Mensaje().MostrarSiNo("Caption", "Text"));
            }
        }

        [Fact]
        public void CargarNumReturnsTypedDigitsOrCancel()
        {
            CargarNum pad = new CargarNum("Dose", "7");
            // "7" is only the starting value: the typed keys build "12.5", and "OK" closes the pad
            // with Resu true.
            WhenShown<CargarNum>(f => Tap(f, "1", "2", ".", "5", "OK"));
            pad.ShowDialog();
            Assert.True(pad.Resu);
            // The first key replaced the starting value.
            Assert.Equal("12.5", pad.ResuValue);

            pad = new CargarNum("Dose", "7");
            // "X" cancels, so ResuValue is empty rather than the starting "7" or the typed "3".
            WhenShown<CargarNum>(f => Tap(f, "3", "X"));
            pad.ShowDialog();
            Assert.False(pad.Resu);
            Assert.Equal(string.Empty, pad.ResuValue);
        }

        [Fact]
        public void CargarNumPasswordAcceptsOnlyTheExpectedText()
        {
            // Three tries: the exact text, a wrong last digit and a two-digit prefix. Only the
            // exact text sets Resu.
            foreach (string typed in new[] { "4711", "4712", "47" })
            {
                CargarNum pad = new CargarNum("Password", "4711");
                pad.PasswordEnabled = true;
                string shown = null;
                WhenShown<CargarNum>(f =>
                {
                    // The first child control is read right after opening, and the assertion below
                    // requires it empty, so the expected text is never displayed.
                    shown = f.Controls[0].Text;
                    // Each character becomes its own key caption, so "47" taps "4", "7" and then
                    // "OK".
                    Tap(f, typed.Select(c => c.ToString()).Concat(new[] { "OK" }).ToArray());
                });
                pad.ShowDialog();
                Assert.Equal(string.Empty, shown);
                Assert.Equal(typed == "4711", pad.Resu);
            }
        }

        [Fact]
        public void SelectItemFromListReturnsTheValueTapped()
        {
            // The values run parallel to the captions (A=10, B=20, C=30), and 20 is the starting
            // value.
            SelectItemFromList list = new SelectItemFromList("Heading", new[] { "A", "B", "C" }, new[] { 10, 20, 30 }, 20, 300, 50, 14);
            WhenShown<SelectItemFromList>(f => ButtonWithText(f, "C").PerformClick());
            list.ShowDialog();
            Assert.Equal(30, list.ResuSelected);

            // Closed without a tap, the list keeps the value it opened with; without values an
            // item's value is its index.
            list = new SelectItemFromList("Heading", new[] { "A", "B", "C" }, 1, 300, 50, 14);
            // X closes without changing ResuSelected, so the starting 1 comes back.
            WhenShown<SelectItemFromList>(f => ButtonWithText(f, "X").PerformClick());
            list.ShowDialog();
            Assert.Equal(1, list.ResuSelected);
            list = new SelectItemFromList("Heading", new[] { "A", "B", "C" }, 1, 300, 50, 14);
            WhenShown<SelectItemFromList>(f => ButtonWithText(f, "C").PerformClick());
            list.ShowDialog();
            // With no values array, C, the third caption, returns its index 2.
            Assert.Equal(2, list.ResuSelected);
        }

        [Fact]
        public void SetItemsFromListTogglesLicensedItemsOnly()
        {
            bool[] selected = { false, true, false };
            // The third array marks which items are licensed: A and B may be toggled, C may not.
            SetItemsFromList form = new SetItemsFromList(0, "Items", new[] { "A", "B", "C" }, selected, new[] { true, true, false }, 300, 50, 14);
            bool messageShown = false;
            WhenShown<SetItemsFromList>(f =>
            {
                // Registered from inside the outer handler, once the list is open, so it catches
                // the message box raised by the taps below.
                WhenShown<CMensajeOK>(m => { messageShown = true; m.Close(); });
                ButtonWithText(f, "A").PerformClick();
                ButtonWithText(f, "B").PerformClick();
                ButtonWithText(f, "C").PerformClick();
                // The picture's mouse-down handler is called directly with the form as sender;
                // ShowDialog below returns only once the form has closed.
                Invoke(f, "pictureBox1_MouseDown", f, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            });
            form.ShowDialog();
            // The array passed in is changed in place: A goes from false to true, B from true to
            // false, and C stays false because it is not licensed.
            Assert.Equal(new[] { true, false, false }, selected);
            Assert.True(messageShown);
            Assert.True(form.ResuCreateLicense);
        }

        [Fact]
        public void SelectColorReturnsTheColourChosen()
        {
            SelectColor picker = new SelectColor("Blue");
            // X cancels and returns the starting colour name unchanged.
            WhenShown<SelectColor>(f => Tap(f, "X"));
            picker.ShowDialog();
            Assert.False(picker.ResuIsOk);
            Assert.Equal("Blue", picker.ResuStringColor);

            picker = new SelectColor("Blue");
            // Controls.Find matches the control's Name "Red", not its caption, and looks only
            // among direct children.
            WhenShown<SelectColor>(f => { ((Button)f.Controls.Find("Red", false)[0]).PerformClick(); Tap(f, "OK"); });
            picker.ShowDialog();
            Assert.True(picker.ResuIsOk);
            Assert.Equal("Red", picker.ResuStringColor);
            // The returned name must be one Color.FromName knows; an unknown name yields a colour
            // whose ARGB is 0, and the check fails.
            Assert.Equal(Color.Red.ToArgb(), Color.FromName(picker.ResuStringColor).ToArgb());
        }

        [Fact]
        public void SelectFileReturnsTheFileChosen()
        {
            // The Guid's "N" format is 32 hex digits without dashes, which gives every run its own
            // folder.
            string dir = Path.Combine(Path.GetTempPath(), "selectfile" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "a.bin"), "");
                File.WriteAllText(Path.Combine(dir, "b.bin"), "");
                File.WriteAllText(Path.Combine(dir, "c.txt"), "");
                // The "*.bin" filter leaves c.txt out, and entries are captioned by name without
                // extension, which is why the keys are "b" and "c".
                _SelectFile.SelectFile select = new _SelectFile.SelectFile(dir, "*.bin", null, 0, 226, "Select", false);
                WhenShown<_SelectFile.SelectFile>(f =>
                {
                    // Assert.Throws passes only because ButtonWithText finds no "c" key.
                    Assert.Throws<InvalidOperationException>(() => ButtonWithText(f, "c"));
                    ButtonWithText(f, "b").PerformClick();
                    Tap(f, "OK");
                });
                select.ShowDialog();
                Assert.Equal(_SelectFile.SelectFileStates.FileSelected, select.ResuSelectFileStates);
                Assert.Equal("b", select.ResuItemSelected);
                // The extension comes back separately, dot included.
                Assert.Equal(".bin", select.ResuItemSelectedExtension);

                // The Ex list shows the extension and tells the choice as OKAccept; OK with
                // nothing chosen is a cancel.
                _SelectFileEx.SelectFile ex = new _SelectFileEx.SelectFile(dir, "*", null, 0, 226, "Select");
                // With "*" every file is listed and the captions keep their extension, yet
                // ResuItemSelected below is still the bare name.
                WhenShown<_SelectFileEx.SelectFile>(f => { ButtonWithText(f, "c.txt").PerformClick(); Tap(f, "OK"); });
                ex.ShowDialog();
                Assert.Equal(_SelectFileEx.SelectFileStates.OKAccept, ex.ResuSelectFileStates);
                Assert.Equal("c", ex.ResuItemSelected);
                ex = new _SelectFileEx.SelectFile(dir, "*", null, 0, 226, "Select");
                WhenShown<_SelectFileEx.SelectFile>(f => Tap(f, "OK"));
                ex.ShowDialog();
                Assert.Equal(_SelectFileEx.SelectFileStates.Cancel, ex.ResuSelectFileStates);
            }
            finally
            {
                // The recursive delete removes the three files together with the folder.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PortFPReturnsThePortAndSpeedChosen()
        {
            PortFP port = new PortFP("COM7", 9600);
            port.UpdateIdioma("Antenna", "Port", "Speed");
            // "38400" is a speed key; the port passed in, COM7, is never touched, so ResuPort
            // stays as given.
            WhenShown<PortFP>(f => Tap(f, "38400", "OK"));
            port.ShowDialog();
            Assert.Equal("COM7", port.ResuPort);
            Assert.Equal(38400, port.ResuSpeed);

            // The cancel key keeps what was given.
            port = new PortFP("COM7", 9600);
            // The speed key is tapped before X, yet ResuSpeed is still the 9600 passed in.
            WhenShown<PortFP>(f => Tap(f, "38400", "X"));
            port.ShowDialog();
            Assert.Equal(9600, port.ResuSpeed);
        }

        [Fact]
        public void CargarTextReturnsTheTextTyped()
        {
            CargarText entry = new CargarText("Command", "LOG");
            // Unlike CargarNum, the starting "LOG" is kept: A and B give "LOGAB", "<" removes the
            // last letter to leave "LOGA", and C makes "LOGAC".
            WhenShown<CargarText>(f => Tap(f, "A", "B", "<", "C", "OK"));
            entry.ShowDialog();
            Assert.True(entry.Resu);
            Assert.Equal("LOGAC", entry.ResuText.Text);
        }

        [Fact]
        public void ReportInfoListsTheLinesAndReturnsTheAnswer()
        {
            foreach (bool yes in new[] { true, false })
            {
                ReportInfoMax7 report = new ReportInfoMax7();
                // The lines are added before showing, and the handler counts them in the open
                // dialog to prove they are listed.
                report.ListReport.Items.Add("line one");
                report.ListReport.Items.Add("line two");
                int shown = 0;
                WhenShown<ReportInfoMax7>(f =>
                {
                    shown = f.ListReport.Items.Count;
                    // ButtYes sets ResuRemoveItems true, while ButtClose leaves it false.
                    Click(Field<Control>(f, yes ? "ButtYes" : "ButtClose"));
                });
                report.ShowDialog();
                Assert.Equal(2, shown);
                Assert.Equal(yes, report.ResuRemoveItems);
            }
        }

        /// <summary>
        /// Counts pixels in rows y0 to y1 - 1, across the full width, whose red, green and blue
        /// each differ from colour by less than 60. For Color.Red, (200, 40, 40) counts
        /// (differences 55, 40, 40), while white does not (green is 255 off).
        /// </summary>
        static int Count(Bitmap bmp, int y0, int y1, Color colour)
        {
            int n = 0;
            for (int y = y0; y < y1; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    if (Math.Abs(c.R - colour.R) < 60 && Math.Abs(c.G - colour.G) < 60 && Math.Abs(c.B - colour.B) < 60) n++;
                }
            return n;
        }

        [Fact]
        public void TeclaConfIbTdLightShowsTitleValueAndUnit()
        {
            TeclaConfIbTdLight key = new TeclaConfIbTdLight();
            // DrawToBitmap renders the control without showing it. Each band checked below (rows
            // 0-29, 35-74 and 78-115) holds one item's Y and colour, which keeps the checks apart.
            key.Size = new Size(190, 116);
            key.BackColor = Color.White;
            key.Title0Text = "HEIGHT";
            key.Title0Color = Color.Red;
            key.Title0Y = 5;
            key.Dato = "2.5";
            key.DatoColor = Color.Blue;
            key.DatoY = 40;
            key.UnitText = "m";
            key.UnitColor = Color.Lime;
            key.UnitY = 80;
            key.Title1Text = "HIDDEN";
            key.Title1Color = Color.Black;
            key.Title1Y = 25;
            using (Bitmap bmp = new Bitmap(190, 116))
            {
                key.DrawToBitmap(bmp, new Rectangle(0, 0, 190, 116));
                // Each check asks for more than 10 matching pixels in its band rather than an
                // exact count.
                Assert.True(Count(bmp, 0, 30, Color.Red) > 10);
                Assert.True(Count(bmp, 35, 75, Color.Blue) > 10);
                Assert.True(Count(bmp, 78, 116, Color.Lime) > 10);
                // Title1 stays hidden until enabled.
                Assert.Equal(0, Count(bmp, 0, 116, Color.Black));
            }
        }

        [Fact]
        public void TeclaConfIbTdLightEditNumberEditsTheValue()
        {
            TeclaConfIbTdLight key = new TeclaConfIbTdLight();
            key.Dato = "5";
            // EditNumber opens a CargarNum and blocks until it closes, so its handler must be
            // registered first.
            WhenShown<CargarNum>(f => Tap(f, "8", "OK"));
            // The second argument is the pad's starting value; OK makes the call return true and
            // writes the typed "8" into Dato.
            Assert.True(key.EditNumber("Width", key.Dato));
            Assert.Equal("8", key.Dato);

            // Cancel, or OK on an empty pad, keeps the value.
            WhenShown<CargarNum>(f => Tap(f, "C", "OK"));
            Assert.False(key.EditNumber("Width", key.Dato));
            Assert.Equal("8", key.Dato);
        }

        [Fact]
        public void CreateDirectoryMax7CreatesTheDirectoryNamed()
        {
            // A fresh parent folder under the temp path, so the first call can create JOB inside
            // it.
            string dir = Path.Combine(Path.GetTempPath(), "newdir" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                WhenShown<CargarText>(f => Tap(f, "J", "O", "B", "OK"));
                // CreateDirectory is static and asks for the name through a CargarText. It returns
                // true and records the name in the static ResuDirectoryName.
                Assert.True(CreateDirectoryMax7.CreateDirectory(dir, 0));
                Assert.Equal("JOB", CreateDirectoryMax7.ResuDirectoryName);
                Assert.True(Directory.Exists(Path.Combine(dir, "JOB")));

                // The same name again asks first; "no" leaves it.
                WhenShown<CargarText>(f =>
                {
                    // x = 1 is at the left edge, the side that answered no in
                    // MensajeSiNoReturnsTheHalfTapped. It is registered inside the text handler so
                    // it catches the question asked after OK.
                    WhenShown<CMensajeOnOff>(m => Invoke(m, "PictureBox1_MouseDown", m, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                    Tap(f, "J", "O", "B", "OK");
                });
                // The existing JOB folder is left as it is, and the call returns false.
                Assert.False(CreateDirectoryMax7.CreateDirectory(dir, 0));

                // A missing parent folder is refused with a message.
                WhenShown<CMensajeOK>(m => m.Close());
                // Only the message box is answered here, and the call returns false.
                Assert.False(CreateDirectoryMax7.CreateDirectory(Path.Combine(dir, "missing"), 0));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
