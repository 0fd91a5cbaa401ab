using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TypesPoint;
using Xunit;
using _BackInfoPilot;
using _CPorts;
using _GuruCanSpy;
using _Max10SectConfMain;
using _MensajesPro;
using _NovatelConf;
using _SectClassAux;
using _SectConfModuleJr;
using _SelectAntenna;
using _SelectItemFromList;
using _SetItemsFromList;
using _TeclaConfIbTdLight;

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
            BackInfoPilot.ValoresFabrica();
            BackInfoPilot.SaveToRegistry(Store);
            Registry.Users.DeleteSubKeyTree(_BackInfoSectSyncro.BackInfoSectSyncro.RegistryName, false);
        }

        public void Dispose()
        {
            Registry.Users.DeleteSubKeyTree(Store, false);
            Registry.Users.DeleteSubKeyTree(_BackInfoSectSyncro.BackInfoSectSyncro.RegistryName, false);
        }

        // Runs act on the first visible form of type T, from a timer in the modal loop.
        static void WhenShown<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        static readonly MouseEventArgs Press = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

        // A press on one of the form's keys, as the finger gives it.
        static void Down(object form, string key)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<Control>(form, key), new object[] { Press });
        }

        // Types a number on the pad the key opens, then runs the key's handler.
        static void Enter(object form, string handler, string number)
        {
            WhenShown<_CargarNum.CargarNum>(pad =>
            {
                foreach (char c in number) ((Button)pad.Controls.Find("Key" + c, true)[0]).PerformClick();
                ((Button)pad.Controls.Find("KeyOK", true)[0]).PerformClick();
            });
            Call(form, handler, null, EventArgs.Empty);
        }

        static void ReadMainStore()
        {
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
                WhenShown<T>(f => { opened.Add(f.GetType()); f.Close(); });
                Call(cliente, handler, null, EventArgs.Empty);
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
            BackInfoPilot.SaveToRegistry(Store);
            using (var module = new PtyCable())
            {
                var cliente = new Cliente();
                cliente.ClienteUpdate(Store, true, false, true, true);
                Assert.False(BackInfoPilot.ModesWorkSystem.PulveControlFlow);

                // Sections are licensed and toggle; flow is not: a tap shows the licence message
                // and asks for the licence dialog.
                WhenShown<SetItemsFromList>(list =>
                {
                    WhenShown<CMensajeOK>(m => m.Close());
                    var keys = list.Controls.OfType<Button>().Where(b => b.Tag is int).ToArray();
                    keys[1].PerformClick();
                    keys[0].PerformClick();
                    list.Close();
                });
                Call(cliente, "btModes_Click", null, EventArgs.Empty);
                Assert.True(BackInfoPilot.ModesWorkSystem.PulveCorteSections);
                Assert.False(BackInfoPilot.ModesWorkSystem.PulveControlFlow);
                Assert.True(Cliente.Resu.CreateLicense);

                // In Reventa, a section mode change asks for a module sync and the module sync
                // asks for the module's version.
                BackInfoPilot.PortModuleNumber = module.ProgramPort;
                BackInfoPilot.PortModuleSpeed = 9600;
                WhenShown<Reventa>(r =>
                {
                    Down(r, "teclaConfIbTdLight10");
                    WhenShown<SectConfModuleJr>(m => m.Close());
                    Call(r, "teclaConfIbTdLight10_Click", null, EventArgs.Empty);
                    r.Close();
                });
                Call(cliente, "btReventa_Click", null, EventArgs.Empty);
                Assert.True(Cliente.Resu.SyncroModPulve);
                Assert.True(Cliente.Resu.GetVersion);
                Assert.StartsWith("$PSCG,40,", module.ReadUntil("\r\n"));

                ReadMainStore();
                Assert.True(BackInfoPilot.ModesWorkSystem.PulveCorteSections);

                // Each opening starts with no requests.
                cliente.ClienteUpdate(Store, true, false, true, true);
                Assert.False(Cliente.Resu.SyncroModPulve || Cliente.Resu.CreateLicense || Cliente.Resu.GetVersion);
            }
        }

        [Fact]
        public void MenusSaveWhatTheMainWindowReads()
        {
            var fabricante = new Fabricante();
            fabricante.FabricanteUpdate();
            Enter(fabricante, "btSpeedAverageCount_Click", "7");
            Call(fabricante, "btPlayStopExternEnable_Click", null, EventArgs.Empty);
            Call(fabricante, "FrmDevice_Closed", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(7, BackInfoPilot.SpeedAverageCount);
            Assert.True(BackInfoPilot.PlayStopExternEnable);

            var marcha = new MarchaR();
            Enter(marcha, "TeclaTimeModeManual_Click", "12");
            Call(marcha, "TeclaInvertHeading_Click", null, EventArgs.Empty);
            Call(marcha, "volver_Click", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(12, BackInfoPilot.MarchaR.TimeModeManual);
            Assert.True(BackInfoPilot.MarchaR.EnableInvertHeading);

            // The guidance screen saves nothing: the customer menu saves its choice.
            var cliente = new Cliente();
            cliente.ClienteUpdate(Store, false, false, false, false);
            WhenShown<ModoOrientacion>(m => Call(m, "TePuntos_Click", null, EventArgs.Empty));
            Call(cliente, "btModoOrientacion_Click", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(TypeCuves.Curve, BackInfoPilot.TypeOfGuie);

            // A forward offset between -0.1 and -2.5 is taken as -2.5, with a message.
            var offset = new OffsetAntenna(0);
            Enter(offset, "EventClickOffsetX", "3");
            WhenShown<CMensajeOK>(m => m.Close());
            Enter(offset, "EventClickOffsetY", "-1");
            Call(offset, "TeVolver_Click", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(3.0, BackInfoPilot.OffsetAntenaX);
            Assert.Equal(-2.5, BackInfoPilot.OffsetAntenaY);

            var playStop = new PlayStop();
            Call(playStop, "tcPlayStSpeedZero_Click", null, EventArgs.Empty);
            Call(playStop, "tcWithHookPilot_Click", null, EventArgs.Empty);
            Call(playStop, "tfpsClose_Click", null, EventArgs.Empty);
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
            File.WriteAllText(tool, "#!/bin/sh\ntouch '" + ran + "'\n");
            try
            {
                System.Diagnostics.Process.Start("chmod", "+x " + tool).WaitForExit();
                var screen = new PantallaTool(0);
                Call(screen, "TeAutotest_Click", null, EventArgs.Empty);
                PtyCable.Wait(() => File.Exists(ran));
                Assert.True(File.Exists(ran));

                bool missing = false;
                WhenShown<CMensajeOK>(m => { missing = true; m.Close(); });
                Call(screen, "TeWifi_Click", null, EventArgs.Empty);
                Assert.True(missing);
            }
            finally
            {
                File.Delete(tool);
                File.Delete(ran);
            }
        }

        [Fact]
        public void ReventaPortsAntennaDefaultsAndModes()
        {
            BackInfoPilot.PortModuleSpeed = 9600;
            BackInfoPilot.SaveToRegistry(Store);
            var reventa = new Reventa(new SectConfModuleJr());
            reventa.ReventaUpdate(true, false, true);
            var sect = new _BackInfoSectSyncro.BackInfoSectSyncro();

            WhenShown<PortFP>(p => { ((Button)p.Controls.Find("Key115200", true)[0]).PerformClick(); ((Button)p.Controls.Find("KeyOK", true)[0]).PerformClick(); });
            Call(reventa, "teclaConfIbTdLight14_Click", null, EventArgs.Empty);
            WhenShown<SelectAntenna>(s => s.Controls.OfType<Button>().First(b => b.Text == "SIM 1").PerformClick());
            Call(reventa, "teclaConfIbTdLight12_Click", null, EventArgs.Empty);
            Call(reventa, "teclaFPSimple1_Click", null, EventArgs.Empty);
            ReadMainStore();
            Assert.Equal(115200, BackInfoPilot.PortModuleSpeed);
            Assert.Equal(5, BackInfoPilot.TypeAntena);

            // Without the flow licence the valve mode stays and a message says why; the section
            // mode (licensed) moves on.
            reventa.ReventaUpdate(true, false, true);
            WhenShown<CMensajeOK>(m => m.Close());
            Down(reventa, "teclaConfIbTdLight16");
            Down(reventa, "teclaConfIbTdLight10");
            sect.GetInfoFromRegistry();
            Assert.Equal(ValvuleRegModeWork.NoUse, sect.ValvuleRegModeWork1);
            Assert.Equal(SectionsModeWork.AUTOVIRTUAL, sect.SectionsModeWork1);
            reventa.ReventaUpdate(true, true, true);
            Down(reventa, "teclaConfIbTdLight16");
            sect.GetInfoFromRegistry();
            Assert.Equal(ValvuleRegModeWork.Permanent, sect.ValvuleRegModeWork1);

            // Assembly defaults, once confirmed.
            reventa.ReventaUpdate(true, true, true);
            WhenShown<SelectItemFromList>(l =>
            {
                WhenShown<CMensajeOnOff>(q => { q.Resu = true; q.Close(); });
                l.Controls.OfType<Button>().First(b => b.Text == "ASSEMBLY DEFAULTS").PerformClick();
            });
            Call(reventa, "teclaConfIbTdLight4_Click", null, EventArgs.Empty);
            ReadMainStore();
            Assert.NotEqual(115200, BackInfoPilot.PortModuleSpeed);
        }

        [Fact]
        public void ReventaOpensTheReceiverConsoles()
        {
            // The console's list of saved commands, as the program ships it beside itself.
            string list = Path.Combine(Path.GetDirectoryName(typeof(NovatelConf).Assembly.Location), "Param.txt");
            if (!File.Exists(list)) File.WriteAllText(list, "unlog\r\n");
            using (var antenna = new PtyCable())
            {
                BackInfoPilot.PortAntenaNumber = antenna.ProgramPort;
                BackInfoPilot.PortAntenaSpeed = 9600;
                BackInfoPilot.SaveToRegistry(Store);
                var reventa = new Reventa(new SectConfModuleJr());
                reventa.ReventaUpdate(false, false, true);
                int opened = 0;
                // Each is left with its own key, which stops its timer and closes the port.
                void Leave(NovatelConf n) { opened++; ((Button)n.Controls.Find("startButton", true)[0]).PerformClick(); }
                WhenShown<NovatelConf>(Leave);
                Down(reventa, "teclaConfIbTdLight25");
                WhenShown<_ConfAntennaNovatel.ConfAntennaNovatel>(Leave);
                Down(reventa, "teclaConfIbTdLight31");
                Assert.Equal(2, opened);
            }
        }

        [Fact]
        public void GuruCanSpyListsFramesFromTheBus()
        {
            CanPeer bus = CanPeer.Bus;
            var spy = new GuruCanSpy();
            var list = Get<ListBox>(spy, "listBoxCanList");
            string[] listed = null;
            WhenShown<GuruCanSpy>(f =>
            {
                bus.Send(0xFFF6, 0xE6, 0, 1, 2, 3, 4, 5, 6, 0xAB);
                PtyCable.Wait(() => list.Items.Count > 0);
                listed = list.Items.Cast<string>().ToArray();
                // Erase empties the list (and opens no file list).
                Get<Button>(f, "buttonClose").PerformClick();
                Assert.Empty(list.Items);
                Get<Button>(f, "flexReset").PerformClick();
            });
            spy.ShowDialog();
            Assert.Equal(new[] { "ID 0x18fff6e6   Data 0x00  0x01  0x02  0x03  0x04  0x05  0x06  0xab  " }, listed);
        }
    }
}
