using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using _CargarNum;
using _CargarNumHexa;
using _GetID;
using _LicenseMax10Dll;
using _MensajesPro;

using static FieldTerminal.Tests.Ui;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The licence gate on a machine without a USB key, and the dealer's licence writer (049),
    /// which tests begin behind the gate by building the form itself. Files are written to a
    /// temporary folder, never to a medium.
    /// </summary>
    public class LicenceTests
    {
        // The passwords LicenseMax compares against.
        const string SavePassword = "2AF50A41A1F6A120BADC";
        const string ShowIdPassword = "2AF50A41277E3F707E9BB1B";

        // Taps the text's keys on the pad, then OK (the letter C is the last key so labelled: the
        // clear key comes first).
        static void Type(CargarNum pad, string text)
        {
            foreach (char c in text)
                pad.Controls.OfType<Button>().Last(b => b.Text == c.ToString()).PerformClick();
            Tap(pad, "OK");
        }

        static void Click(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        // Save: the first message, then the password pad; with the right password the message
        // that the licence was written.
        static void Save(LicenseMax form, string password)
        {
            WhenShown<CMensajeOK>(m =>
            {
                WhenShown<CargarNum>(p =>
                {
                    if (password == SavePassword)
                        WhenShown<CMensajeOK>(done => done.Close());
                    Type(p, password);
                });
                m.Close();
            });
            Click(form, "Guardar_Click");
        }

        static string TempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "licence" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // A block device of this machine that shows an ID, if any (not a removable medium).
        static string DeviceWithId()
        {
            return Directory.GetDirectories("/sys/block").Select(d => "/dev/" + Path.GetFileName(d)).FirstOrDefault(d => GetID.GetStringCardID(d) != "") ?? "/dev/none";
        }

        [Fact]
        public void WithoutKeyTheGateFailsAndNothingUnlocks()
        {
            Assert.False(MainForm.FileWatchState.CheckConnectToDriverAuth());
            // The main window sets the unlock flags only when this holds.
            Assert.False(GetID.CheckIDValided(MainForm.FileWatchState.License.Type));
            Assert.False(MainForm.FileWatchState.CheckFunctionsUnlockRs232());
            Assert.False(MainForm.FileWatchState.CheckFunctionCanBus());
            Assert.False(MainForm.FileWatchState.CheckFunctionSectManager());
            Assert.False(MainForm.FileWatchState.Unlock.TestRs232 || MainForm.FileWatchState.Unlock.TestCanBus || MainForm.FileWatchState.Unlock.TestSectionManager);
        }

        [Fact]
        public void LicenceFileHoldingTheMediumsIdIsRefused()
        {
            string dir = TempFolder();
            try
            {
                // What the writer puts on a medium from its own ID passes nothing.
                GetID.ListItemLic.Add(new ItemLic { Dsk = DeviceWithId(), PathFile = dir });
                File.WriteAllText(Path.Combine(dir, "UNLIM5.DAT"), GetID.GetStringCardID(DeviceWithId()));
                Assert.False(GetID.CheckIDValided(DeviceWithId()));
            }
            finally
            {
                GetID.GetListDsks();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LicenseMaxPasswordsRefuseAWrongOne()
        {
            string dir = TempFolder();
            LicenseMax form = new LicenseMax(0, dir, "", 0, "");
            try
            {
                form.Show();
                Field<ComboBox>(form, "comboBoxPenDrive").SelectedIndex = 5;
                Field<Label>(form, "labelID").Text = "1234";
                Save(form, "2AF50A41A1F6A120BADD");
                Assert.Empty(Directory.GetFiles(dir));

                // The picture's prompt shows the medium's ID and the serial port.
                WhenShown<CargarNum>(p => Type(p, ShowIdPassword + "0"));
                Ui.Click(Field<PictureBox>(form, "Pavero"));
                Assert.False(Field<Panel>(form, "panelStatic1").Visible);
                Assert.False(Field<Label>(form, "labelIDCalc").Visible);
            }
            finally
            {
                Click(form, "Salir_Click");
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LicenseMaxWritesTheIdTypedIn()
        {
            string dir = TempFolder();
            LicenseMax form = new LicenseMax(0, dir, "", 0, "");
            try
            {
                form.Show();
                Field<ComboBox>(form, "comboBoxPenDrive").SelectedIndex = 0;
                WhenShown<CargarNumHexa>(p => Type(p, "1A2B-3C4D"));
                Click(form, "Calcular_Click");
                Save(form, SavePassword);
                Assert.Equal("1A2B3C4D", File.ReadAllText(Path.Combine(dir, "32K5.DAT")));

                // Over a licence already there it asks first; "no" keeps the old one.
                Field<Label>(form, "labelID").Text = "FFFF";
                WhenShown<CMensajeOK>(m =>
                {
                    WhenShown<CargarNum>(p =>
                    {
                        WhenShown<CMensajeOnOff>(q => q.Close());
                        Type(p, SavePassword);
                    });
                    m.Close();
                });
                Click(form, "Guardar_Click");
                Assert.Equal("1A2B3C4D", File.ReadAllText(Path.Combine(dir, "32K5.DAT")));
            }
            finally
            {
                Click(form, "Salir_Click");
                Directory.Delete(dir, true);
            }
        }

        static string Sum(string body)
        {
            byte sum = 0;
            foreach (char c in body.Substring(1))
                sum ^= (byte)c;
            return sum.ToString("X2");
        }

        [Fact]
        public void LicenseMaxWritesTheIdReceivedOverSerial()
        {
            string dir = TempFolder();
            string file = Path.Combine(dir, "UNLIM5.DAT");
            using (var cable = new PtyCable())
            {
                LicenseMax form = new LicenseMax(0, dir, "", 0, DeviceWithId());
                try
                {
                    form.Show();
                    Field<ComboBox>(form, "comboBoxPenDrive").SelectedIndex = 5;
                    WhenShown<CargarNum>(p => Type(p, ShowIdPassword));
                    Ui.Click(Field<PictureBox>(form, "Pavero"));
                    Label id = Field<Label>(form, "labelIDCalc");
                    Assert.True(id.Visible);
                    // The ID the medium shows, read each second.
                    PtyCable.Wait(() => id.Text != "xx-xx-xx-xx-xx-xx-xx-xx");

                    ComboBox ports = Field<ComboBox>(form, "comboSerialPorts");
                    ports.Items.Add(cable.ProgramPort);
                    ports.SelectedIndex = ports.Items.Count - 1;
                    string unlock = "SMD," + id.Text + ",UNLOCK";
                    Assert.Contains(unlock + "*" + Sum(unlock) + "-", cable.ReadUntil(unlock + "*" + Sum(unlock) + "-"));

                    // A wrong checksum is not taken.
                    cable.Write("?SMD,FFFF0000,1,OK*00\r\n");
                    PtyCable.Wait(() => File.Exists(file), 1500);
                    Assert.False(File.Exists(file));

                    WhenShown<CMensajeOK>(m => m.Close());
                    cable.Write("?SMD,00AB12CD,1,OK*" + Sum("?SMD,00AB12CD,1,OK") + "\r\n");
                    PtyCable.Wait(() => File.Exists(file));
                    Assert.Equal("00AB12CD", File.ReadAllText(file));
                }
                finally
                {
                    // Mono's SerialPort ignores the form's container: the form leaves it open.
                    Click(form, "Salir_Click");
                    Field<System.IO.Ports.SerialPort>(form, "serialPort").Close();
                    Directory.Delete(dir, true);
                }
            }
        }
    }
}
