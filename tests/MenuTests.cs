/*
 * Drives the configuration menus through their private handlers and checks what each writes to the
 * registry store the main window reads. Each test starts from factory values saved under Store and
 * an empty section-sync key, and Dispose removes both keys. A modal screen is handled by
 * registering a Ui.WhenShown callback before the call that opens it, because that call blocks
 * until the screen closes. The callback taps, reads and closes. Results are read back through
 * ReadMainStore, so only saved values count, while serial and CAN traffic go through PtyCable and
 * CanPeer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using TypesPoint;
using Xunit;
using _BackInfoPilot;
using _CPorts;
using _GuruCanSpy;
using _GuruCom;
using _Max10SectConfMain;
using _MensajesPro;
using _NovatelConf;
using _SectClassAux;
using _SectConfModuleJr;
using _SelectAntenna;
using _SelectItemFromList;
using _SetItemsFromList;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The configuration menus, opened modally as the main window opens them. A timer in the modal
    /// loop waits for each screen and taps it; the settings land in the main window's store.
    /// </summary>
    public class MenuTests : IDisposable
    {
        // The name the main window reads its settings under (a hidden string: its token).
        const string Store = "1550427150";

        public MenuTests()
        {
            // Factory values are set in the static settings and saved, so every test starts from
            // the same store whatever an earlier test left.
            BackInfoPilot.ValoresFabrica();
            BackInfoPilot.SaveToRegistry(Store);
            // The false argument makes a missing key no error.
            Registry.Users.DeleteSubKeyTree(_BackInfoSectSyncro.BackInfoSectSyncro.RegistryName, false);
        }

        public void Dispose()
        {
            Registry.Users.DeleteSubKeyTree(Store, false);
            Registry.Users.DeleteSubKeyTree(_BackInfoSectSyncro.BackInfoSectSyncro.RegistryName, false);
        }

        // A press on one of the form's keys, as the finger gives it.
        static void Down(object form, string key)
        {
            // Presses the form's private control with that field name, found by reflection.
            Ui.Press(Ui.Field<Control>(form, key));
        }

        // Types a number on the pad the key opens, then runs the key's handler.
        static void Enter(object form, string handler, string number)
        {
            // The callback is registered first because the handler opens the pad modally and only
            // returns once it closes. Each character becomes one key tap, so "-1" taps "-" then
            // "1", followed by OK.
            Ui.WhenShown<_CargarNum.CargarNum>(pad => Ui.Tap(pad, number.Select(c => c.ToString()).Concat(new[] { "OK" }).ToArray()));
            Ui.Invoke(form, handler, null, EventArgs.Empty);
        }

        static void ReadMainStore()
        {
            // Resets the static settings before reading, so a value the store lacks shows as its
            // factory default and not as a leftover from the test.
            BackInfoPilot.ValoresFabrica();
            BackInfoPilot.GetInfoFromRegistry(Store, false);
        }

        [Fact]
        public void ClienteOpensEachScreen()
        {
            var cliente = new Cliente();
            cliente.ClienteUpdate(Store, true, true, true, true);
            var opened = new System.Collections.Generic.List<Type>();
            void Opens<T>(string handler) where T : Form
            {
                // Each screen is recorded and closed at once so the handler's modal call returns;
                // the list then holds the screens in the order they opened.
                Ui.WhenShown<T>(f => { opened.Add(f.GetType()); f.Close(); });
                Ui.Invoke(cliente, handler, null, EventArgs.Empty);
            }
            Opens<Reventa>("btReventa_Click");
            Opens<Fabricante>("btFabricante_Click");
            Opens<SetItemsFromList>("btModes_Click");
            Opens<MarchaR>("btMarchaR_Click");
            Opens<ModoOrientacion>("btModoOrientacion_Click");
            Opens<OffsetAntenna>("btOffsetAntenna_Click");
            Opens<PantallaTool>("btPantallaTool_Click");
            Opens<PlayStop>("btPlayStop_Click");
            Assert.Equal(new[] { typeof(Reventa), typeof(Fabricante), typeof(SetItemsFromList), typeof(MarchaR), typeof(ModoOrientacion),
                typeof(OffsetAntenna), typeof(PantallaTool), typeof(PlayStop) }, opened);
        }

        [Fact]
        public void ClienteModesFollowLicencesAndResuReportsRequests()
        {
            // Stored on, but the flow licence is missing: the mode is off once the menu opens.
            BackInfoPilot.ModesWorkSystem.PulveControlFlow = true;
            // Saved before the menu opens, so the false afterwards comes from ClienteUpdate and
            // not from the store.
            BackInfoPilot.SaveToRegistry(Store);
            using (var module = new PtyCable())
            {
                var cliente = new Cliente();
                // With the second flag false, ClienteUpdate switches the stored flow mode off as
                // soon as it runs.
                cliente.ClienteUpdate(Store, true, false, true, true);
                Assert.False(BackInfoPilot.ModesWorkSystem.PulveControlFlow);

                // Sections are licensed and toggle; flow is not: a tap shows the licence message
                // and asks for the licence dialog.
                Ui.WhenShown<SetItemsFromList>(list =>
                {
                    // Registered before the flow key is tapped, so the licence message that tap
                    // opens is closed again.
                    Ui.WhenShown<CMensajeOK>(m => m.Close());
                    // Only buttons tagged with an int are mode keys; index 1 (flow, refused) is
                    // tapped before index 0 (sections, switched on).
                    var keys = list.Controls.OfType<Button>().Where(b => b.Tag is int).ToArray();
                    keys[1].PerformClick();
                    keys[0].PerformClick();
                    list.Close();
                });
                Ui.Invoke(cliente, "btModes_Click", null, EventArgs.Empty);
                Assert.True(BackInfoPilot.ModesWorkSystem.PulveCorteSections);
                Assert.False(BackInfoPilot.ModesWorkSystem.PulveControlFlow);
                Assert.True(Cliente.Resu.CreateLicense);

                // In Reventa, a section mode change asks for a module sync and the module sync
                // asks for the module's version. Widths of 2.50, 46.60 and 2 m entered in the
                // module's settings are the main settings' three sections, and the settings image
                // the module gets carries them in hundredths (250, 4660, 200 as little-endian words).
                BackInfoPilot.PortModuleNumber = module.ProgramPort;
                // The module port points at the pty before Reventa opens, so the settings image
                // can be read from the other end.
                BackInfoPilot.PortModuleSpeed = 9600;
                Ui.WhenShown<Reventa>(r =>
                {
                    Down(r, "teclaConfIbTdLight10");
                    Ui.WhenShown<SectConfModuleJr>(m =>
                    {
                        // Widths are typed digit by digit: 2,5,0 gives 2.50, 4,6,6,0 gives 46.60
                        // and 2,0,0 gives 2, matching the lengths asserted below.
                        string[][] widths = { new[] { "2", "5", "0" }, new[] { "4", "6", "6", "0" }, new[] { "2", "0", "0" } };
                        for (int i = 0; i < 3; i++)
                        {
                            Ui.WhenShown<_CargarNum.CargarNum>(pad => Ui.Tap(pad, widths[i].Concat(new[] { "OK" }).ToArray()));
                            // TeclaAncho0 to TeclaAncho2 each open the pad for one section, with
                            // the pad callback registered before each click.
                            Ui.Click(m.Controls["TeclaAncho" + i]);
                        }
                        Ui.Click(m.Controls["btExit"]);
                    });
                    // Opens the module screen handled above; Reventa is closed only after this
                    // call returns.
                    Ui.Invoke(r, "teclaConfIbTdLight10_Click", null, EventArgs.Empty);
                    r.Close();
                });
                Ui.Invoke(cliente, "btReventa_Click", null, EventArgs.Empty);
                Assert.True(Cliente.Resu.SyncroModPulve);
                Assert.True(Cliente.Resu.GetVersion);
                // Reads the first line the program wrote to the module port.
                string image = module.ReadUntil("\r\n");
                Assert.StartsWith("$PSCG,40,", image);
                // 250 = 0x00FA, 4660 = 0x1234 and 200 = 0x00C8 give FA00, 3412 and C800 when
                // written low byte first.
                Assert.Contains("FA003412C800", image);

                ReadMainStore();
                Assert.True(BackInfoPilot.ModesWorkSystem.PulveCorteSections);
                Assert.Equal(3, BackInfoPilot.SectionsCount);
                // Only three sections were set, so the fourth length stays 0.
                Assert.Equal(new[] { 2.5f, 46.6f, 2f, 0f }, BackInfoPilot.SectionsLength.Take(4));

                // Each opening starts with no requests.
                cliente.ClienteUpdate(Store, true, false, true, true);
                // Every request flag set by the earlier taps is false again after ClienteUpdate.
                Assert.False(Cliente.Resu.SyncroModPulve || Cliente.Resu.CreateLicense || Cliente.Resu.GetVersion);
            }
        }

        [Fact]
        public void MenusSaveWhatTheMainWindowReads()
        {
            var fabricante = new Fabricante();
            fabricante.FabricanteUpdate();
            // 7 is typed on the pad, and the play-stop key turns the external input on.
            Enter(fabricante, "btSpeedAverageCount_Click", "7");
            Ui.Invoke(fabricante, "btPlayStopExternEnable_Click", null, EventArgs.Empty);
            // Each screen's leave handler runs before the store is read, as the main window would
            // see it after the screen closes.
            Ui.Invoke(fabricante, "FrmDevice_Closed", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(7, BackInfoPilot.SpeedAverageCount);
            Assert.True(BackInfoPilot.PlayStopExternEnable);

            var marcha = new MarchaR();
            Enter(marcha, "TeclaTimeModeManual_Click", "12");
            Ui.Invoke(marcha, "TeclaInvertHeading_Click", null, EventArgs.Empty);
            Ui.Invoke(marcha, "volver_Click", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(12, BackInfoPilot.MarchaR.TimeModeManual);
            Assert.True(BackInfoPilot.MarchaR.EnableInvertHeading);

            // The guidance screen saves nothing: the customer menu saves its choice.
            var cliente = new Cliente();
            cliente.ClienteUpdate(Store, false, false, false, false);
            // The callback only taps TePuntos; the curve choice reaches the store through the
            // customer menu once btModoOrientacion_Click returns.
            Ui.WhenShown<ModoOrientacion>(m => Ui.Invoke(m, "TePuntos_Click", null, EventArgs.Empty));
            Ui.Invoke(cliente, "btModoOrientacion_Click", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(TypeCuves.Curve, BackInfoPilot.TypeOfGuie);

            // A forward offset between -0.1 and -2.5 is taken as -2.5, with a message.
            var offset = new OffsetAntenna(0);
            // 3 is outside the corrected range and is kept as typed.
            Enter(offset, "EventClickOffsetX", "3");
            // Registered before the Y entry, whose -1 lies between -0.1 and -2.5 and so opens the
            // message.
            Ui.WhenShown<CMensajeOK>(m => m.Close());
            Enter(offset, "EventClickOffsetY", "-1");
            Ui.Invoke(offset, "TeVolver_Click", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(3.0, BackInfoPilot.OffsetAntenaX);
            Assert.Equal(-2.5, BackInfoPilot.OffsetAntenaY);

            var playStop = new PlayStop();
            // The speed-zero key sets ToZeroWarning and, going by the assertions, also
            // EnableMasterToOffWhitSpeedZero; the hook key turns WithHookPilot on.
            Ui.Invoke(playStop, "tcPlayStSpeedZero_Click", null, EventArgs.Empty);
            Ui.Invoke(playStop, "tcWithHookPilot_Click", null, EventArgs.Empty);
            Ui.Invoke(playStop, "tfpsClose_Click", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(BackInfoPilot.ModesPlayStopSpeedZero.ToZeroWarning, BackInfoPilot.ModesPlayStop.SpeedToZero);
            Assert.True(BackInfoPilot.EnableMasterToOffWhitSpeedZero);
            Assert.True(BackInfoPilot.ModesPlayStop.WithHookPilot);
        }

        [Fact]
        public void PantallaToolStartsTheToolOrSaysItIsMissing()
        {
            string dir = Path.GetDirectoryName(typeof(PantallaTool).Assembly.Location);
            string tool = Path.Combine(dir, "SteerCheckV2.4.1.exe");
            string ran = Path.Combine(dir, "SteerCheck.ran");
            // A shell script under the name the screen starts is written beside the assembly; when
            // run, it creates the marker file.
            File.WriteAllText(tool, "#!/bin/sh\ntouch '" + ran + "'\n");
            try
            {
                // chmod makes the script runnable, which needs a Unix-like system with sh.
                System.Diagnostics.Process.Start("chmod", "+x " + tool).WaitForExit();
                var screen = new PantallaTool(0);
                Ui.Invoke(screen, "TeAutotest_Click", null, EventArgs.Empty);
                // Waits for the marker, since the tool runs as its own process.
                PtyCable.Wait(() => File.Exists(ran));
                Assert.True(File.Exists(ran));

                bool missing = false;
                Ui.WhenShown<CMensajeOK>(m => { missing = true; m.Close(); });
                // The Wi-Fi key's tool is absent, so the screen shows the message instead of
                // starting anything.
                Ui.Invoke(screen, "TeWifi_Click", null, EventArgs.Empty);
                Assert.True(missing);
            }
            finally
            {
                // Both files are removed even when an assertion fails.
                File.Delete(tool);
                File.Delete(ran);
            }
        }

        [Fact]
        public void ReventaPortsAntennaDefaultsAndModes()
        {
            BackInfoPilot.PortModuleSpeed = 9600;
            // Saved so that 115200 read later can only come from the port screen.
            BackInfoPilot.SaveToRegistry(Store);
            var reventa = new Reventa(new SectConfModuleJr());
            reventa.ReventaUpdate(true, false, true);
            var sect = new _BackInfoSectSyncro.BackInfoSectSyncro();

            // The port screen is answered with 115200 and OK.
            Ui.WhenShown<PortFP>(p => { Ui.Tap(p, "115200", "OK"); });
            Ui.Invoke(reventa, "teclaConfIbTdLight14_Click", null, EventArgs.Empty);
            // The antenna list is answered with its SIM 1 button, which the store keeps as
            // TypeAntena 5.
            Ui.WhenShown<SelectAntenna>(s => s.Controls.OfType<Button>().First(b => b.Text == "SIM 1").PerformClick());
            Ui.Invoke(reventa, "teclaConfIbTdLight12_Click", null, EventArgs.Empty);
            Ui.Invoke(reventa, "teclaFPSimple1_Click", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(115200, BackInfoPilot.PortModuleSpeed);
            Assert.Equal(5, BackInfoPilot.TypeAntena);

            // Without the flow licence the valve mode stays and a message says why; the section
            // mode (licensed) moves on.
            reventa.ReventaUpdate(true, false, true);
            Ui.WhenShown<CMensajeOK>(m => m.Close());
            Down(reventa, "teclaConfIbTdLight16");
            Down(reventa, "teclaConfIbTdLight10");
            // Section modes live under their own key and are read through BackInfoSectSyncro, not
            // the main store.
            sect.GetInfoFromRegistry();
            Assert.Equal(ValvuleRegModeWork.NoUse, sect.ValvuleRegModeWork1);
            Assert.Equal(SectionsModeWork.AUTOVIRTUAL, sect.SectionsModeWork1);
            // With the flag set, the same valve key moves the mode to Permanent.
            reventa.ReventaUpdate(true, true, true);
            Down(reventa, "teclaConfIbTdLight16");
            sect.GetInfoFromRegistry();
            Assert.Equal(ValvuleRegModeWork.Permanent, sect.ValvuleRegModeWork1);

            // Assembly defaults, once confirmed.
            reventa.ReventaUpdate(true, true, true);
            Ui.WhenShown<SelectItemFromList>(l =>
            {
                // The confirmation is answered yes before it closes, so the defaults are applied.
                Ui.WhenShown<CMensajeOnOff>(q => { q.Resu = true; q.Close(); });
                l.Controls.OfType<Button>().First(b => b.Text == "ASSEMBLY DEFAULTS").PerformClick();
            });
            Ui.Invoke(reventa, "teclaConfIbTdLight4_Click", null, EventArgs.Empty);
            ReadMainStore();
            // The defaults replace the 115200 saved above.
            Assert.NotEqual(115200, BackInfoPilot.PortModuleSpeed);
        }

        [Fact]
        public void ReventaOpensTheReceiverConsoles()
        {
            // The console's list of saved commands, as the program ships it beside itself.
            string list = Path.Combine(Path.GetDirectoryName(typeof(NovatelConf).Assembly.Location), "Param.txt");
            // Written only when missing, so an existing list is never overwritten.
            if (!File.Exists(list)) File.WriteAllText(list, "unlog\r\n");
            using (var antenna = new PtyCable())
            {
                // The receiver port points at the pty so both consoles can open it.
                BackInfoPilot.PortAntenaNumber = antenna.ProgramPort;
                BackInfoPilot.PortAntenaSpeed = 9600;
                BackInfoPilot.SaveToRegistry(Store);
                var reventa = new Reventa(new SectConfModuleJr());
                reventa.ReventaUpdate(false, false, true);
                int opened = 0;
                // Each is left with its own key, which stops its timer and closes the port.
                void Leave(NovatelConf n) { opened++; ((Button)n.Controls.Find("startButton", true)[0]).PerformClick(); }
                Ui.WhenShown<NovatelConf>(Leave);
                // Keys 25 and 31 open the two consoles, each met by the same Leave callback.
                Down(reventa, "teclaConfIbTdLight25");
                Ui.WhenShown<_ConfAntennaNovatel.ConfAntennaNovatel>(Leave);
                Down(reventa, "teclaConfIbTdLight31");
                Assert.Equal(2, opened);
            }
        }

        [Fact]
        public void GuruFilterTicksOutliveTheMenu()
        {
            // GuruCom's filter lists are static and filled by the main window's
            // ApplyConfiguration, so a real main window is built and applied first.
            MainForm main = Ui.BuildMainWindow();
            Ui.Invoke(main, "ApplyConfiguration");
            var reventa = new Reventa(new SectConfModuleJr());
            reventa.ReventaUpdate(true, true, true);
            bool[] shown = null;
            void Filter(bool tick)
            {
                Ui.WhenShown<_GuruConfFilter.GuruConfFilter>(f =>
                {
                    var lists = new[] { Ui.Field<CheckedListBox>(f, "listMessages"), Ui.Field<CheckedListBox>(f, "listSteering") };
                    // Each list's second item is recorded before it changes, so the second call
                    // sees what the first one saved.
                    shown = lists.Select(l => l.GetItemChecked(1)).ToArray();
                    foreach (var l in lists) l.SetItemChecked(1, tick);
                    Ui.Field<Button>(f, "buttonClose").PerformClick();
                });
                Down(reventa, "teclaConfIbTdLight29");
                // Leaving the menu applies the settings.
                Ui.Invoke(main, "ApplyConfiguration");
            }
            Filter(true);
            // The second code of each list, 1.
            Assert.Equal(new byte[] { 1 }, GuruCom.ListFilterAGC_MESSAGES_E.Select(c => (byte)c));
            Assert.Equal(new byte[] { 1 }, GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Select(c => (byte)c));
            Filter(false);
            // Both boxes reopened ticked, so the ticks outlived the menu.
            Assert.Equal(new[] { true, true }, shown);
            // Unticking and applying again empties the list.
            Assert.Empty(GuruCom.ListFilterAGC_MESSAGES_E);
        }

        [Fact]
        public void GuruCanSpyListsFramesFromTheBus()
        {
            CanPeer bus = CanPeer.Bus;
            bus.Drain();
            var spy = new GuruCanSpy();
            // The spy's private ListBox, filled from the bus while the dialog runs.
            var list = Ui.Field<ListBox>(spy, "listBoxCanList");
            string[] listed = null;
            Ui.WhenShown<GuruCanSpy>(f =>
            {
                // PGN 0xFFF6 from source 0xE6 with eight data bytes; the spy lists it as ID
                // 0x18fff6e6, with the PGN and source after 0x18, then each byte as two hex
                // digits.
                bus.Send(0xFFF6, 0xE6, 0, 1, 2, 3, 4, 5, 6, 0xAB);
                PtyCable.Wait(() => list.Items.Count > 0);
                listed = list.Items.Cast<string>().ToArray();
                // Erase empties the list (and opens no file list).
                Ui.Field<Button>(f, "buttonClose").PerformClick();
                // Checked inside the callback, while the dialog is still open.
                Assert.Empty(list.Items);
                // The test continues only once the dialog has closed and ShowDialog returns.
                Ui.Field<Button>(f, "flexReset").PerformClick();
            });
            spy.ShowDialog();
            // listed was copied before the erase, so it still holds the frame.
            Assert.Equal(new[] { "ID 0x18fff6e6   Data 0x00  0x01  0x02  0x03  0x04  0x05  0x06  0xab  " }, listed);
        }
    }
}
