/*
 * Checks the registry round trips of the settings holders. Values are set on the static or struct
 * settings and saved. ValoresFabrica then overwrites them, which also checks the factory values,
 * and GetInfoFromRegistry reads the saved values back. The pilot settings use a key of their own
 * per test under Registry.Users; the other holders use their RegistryName keys, deleted before and
 * after each test. The tests also cover absent keys, malformed and missing entries, colour-name
 * conversion, the layouts of two section-module images and the light-text language switch.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using TypesPoint;
using Xunit;
using _BackInfoPilot;
using _BackInfoShpApp;
using _BackInfoSteerSms;
using _GetStringIdiomaLight;
using _SectClassAux;

namespace FieldTerminal.Tests
{
    public class SettingsTests
    {
        static string NewKey()
        {
            // A new GUID per call keeps tests from reading each other's keys.
            return "FieldTerminalTest" + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void PilotSettingsSaveReadBackAndFactoryValues()
        {
            string key = NewKey();
            // Starting from factory values stops fields this test does not set from carrying
            // values left by other tests.
            BackInfoPilot.ValoresFabrica();
            BackInfoPilot.Idioma = 2;
            BackInfoPilot.AnchoLabor = 12.5f;
            BackInfoPilot.OffsetAntenaY = -2.25;
            BackInfoPilot.FileToJob = "Lote7";
            BackInfoPilot.SpeedManualMode = true;
            BackInfoPilot.SectionsLength[15] = 0.75f;
            BackInfoPilot.VersionAppMain = 50590U;
            BackInfoPilot.VariModeConsigna = ModeConsigna.Map;
            BackInfoPilot.TypeOfGuie = TypeCuves.Spirals;
            BackInfoPilot.Pilot.PatronGuie.TypeProcess1 = BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2;
            BackInfoPilot.MarchaR.TimeModeManual = 9;
            BackInfoPilot.CurvesCreate.ActionThird = BackInfoPilot.CurvesCreate.Actions.None;
            BackInfoPilot.SaveToRegistry(key);

            // Resetting between save and read makes the later asserts depend only on the store.
            BackInfoPilot.ValoresFabrica();
            Assert.Equal(0, BackInfoPilot.Idioma);
            Assert.Equal(50f, BackInfoPilot.ExtendRectaAB);
            Assert.Equal(100, BackInfoPilot.Timer.Patron);
            Assert.Equal(0, BackInfoPilot.MarchaR.TimeModeManual);
            Assert.Equal(BackInfoPilot.CurvesCreate.Actions.CleanUnnecessaryPoints, BackInfoPilot.CurvesCreate.ActionThird);

            BackInfoPilot.GetInfoFromRegistry(key, false);
            Assert.Equal(2, BackInfoPilot.Idioma);
            Assert.Equal(12.5f, BackInfoPilot.AnchoLabor);
            Assert.Equal(-2.25, BackInfoPilot.OffsetAntenaY);
            Assert.Equal("Lote7", BackInfoPilot.FileToJob);
            Assert.True(BackInfoPilot.SpeedManualMode);
            Assert.Equal(0.75f, BackInfoPilot.SectionsLength[15]);
            Assert.Equal(50590U, BackInfoPilot.VersionAppMain);
            Assert.Equal(ModeConsigna.Map, BackInfoPilot.VariModeConsigna);
            Assert.Equal(TypeCuves.Spirals, BackInfoPilot.TypeOfGuie);
            Assert.Equal(BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2, BackInfoPilot.Pilot.PatronGuie.TypeProcess1);
            Assert.Equal(9, BackInfoPilot.MarchaR.TimeModeManual);
            Assert.Equal(BackInfoPilot.CurvesCreate.Actions.None, BackInfoPilot.CurvesCreate.ActionThird);
            Registry.Users.DeleteSubKeyTree(key);
        }

        [Fact]
        public void UnreadableSettingsResetToFactoryButMissingEntriesReadAsZero()
        {
            // A key that does not exist yet: factory values, saved under the name.
            string key = NewKey();
            // A non-factory value, so the assert proves the read replaced it.
            BackInfoPilot.Idioma = 3;
            // The key does not exist yet. The read resets to factory values and writes them under
            // the key, so Timer.Patron is stored as the text "100".
            BackInfoPilot.GetInfoFromRegistry(key, false);
            Assert.Equal(0, BackInfoPilot.Idioma);
            Assert.Equal(100, BackInfoPilot.Timer.Patron);
            using (RegistryKey saved = Registry.Users.OpenSubKey(key))
                Assert.Equal("100", saved.GetValue("Timer.Patron"));

            // One entry that does not convert discards the whole key.
            using (RegistryKey bad = Registry.Users.CreateSubKey(key))
            {
                bad.SetValue("Idioma", "3");
                // "wide" does not convert for AnchoLabor. The read then falls back to factory
                // values for everything (Idioma 0, AnchoLabor 20) and rewrites the key, so the
                // stored Idioma becomes "0".
                bad.SetValue("AnchoLabor", "wide");
            }
            BackInfoPilot.GetInfoFromRegistry(key, false);
            Assert.Equal(0, BackInfoPilot.Idioma);
            Assert.Equal(20f, BackInfoPilot.AnchoLabor);
            using (RegistryKey saved = Registry.Users.OpenSubKey(key))
                Assert.Equal("0", saved.GetValue("Idioma"));
            Registry.Users.DeleteSubKeyTree(key);

            // Entries that are only missing read as 0, false or empty text, without a reset.
            using (RegistryKey part = Registry.Users.CreateSubKey(key))
                part.SetValue("Idioma", "3");
            // Only Idioma exists, so it reads as 3. Every missing entry takes its type's default,
            // which makes Timer.Patron 0 here and not the factory 100.
            BackInfoPilot.GetInfoFromRegistry(key, false);
            Assert.Equal(3, BackInfoPilot.Idioma);
            Assert.Equal(0, BackInfoPilot.Timer.Patron);
            Assert.False(BackInfoPilot.GradeEnableWithSpeed);
            Assert.Equal(string.Empty, BackInfoPilot.FileToJob);
            Registry.Users.DeleteSubKeyTree(key);
        }

        [Fact]
        public void ColorNamesAndHexDigitsConvertToArgb()
        {
            Assert.Equal(Color.Red.ToArgb(), BackInfoPilot.ConvertStringColorToInt("Red"));
            // A colour with no known name has as its Name the eight hex digits of its ARGB, and
            // that text converts back to the same value.
            Assert.Equal(Color.FromArgb(unchecked((int)0xff77e5b1)).ToArgb(), BackInfoPilot.ConvertStringColorToInt(Color.FromArgb(unchecked((int)0xff77e5b1)).Name));
            BackInfoPilot.ValoresFabrica();
            // The factory line colour converts without an alpha byte, unlike the two colours
            // above.
            Assert.Equal(0x77E5B1, BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.GuiaHeadColorLinea));
            // An unknown name yields 0.
            Assert.Equal(0, BackInfoPilot.ConvertStringColorToInt("NoSuchColour"));
        }

        [Fact]
        public void SteerSmsSettingsSaveReadBackAndFactoryValues()
        {
            // With false, the delete does not throw when the key is absent, so the test starts
            // clean either way.
            Registry.Users.DeleteSubKeyTree(BackInfoSteerSms.RegistryName, false);
            BackInfoSteerSms.ToolConfig1.Width_ui16 = 1250;
            BackInfoSteerSms.ToolConfig2.AntennaOffsetLeftRight_i16 = -300;
            BackInfoSteerSms.EngageConfig1.MaxAngle_i8 = 200;
            BackInfoSteerSms.SaveToRegistry();
            // Factory Width_ui16 is 0, which differs from the 1250 saved.
            BackInfoSteerSms.ValoresFabrica();
            Assert.Equal(0, BackInfoSteerSms.ToolConfig1.Width_ui16);

            BackInfoSteerSms.GetInfoFromRegistry(false);
            Assert.Equal(1250, BackInfoSteerSms.ToolConfig1.Width_ui16);
            Assert.Equal(-300, BackInfoSteerSms.ToolConfig2.AntennaOffsetLeftRight_i16);
            Assert.Equal(200, BackInfoSteerSms.EngageConfig1.MaxAngle_i8);
            Registry.Users.DeleteSubKeyTree(BackInfoSteerSms.RegistryName);
        }

        [Fact]
        public void ShpAppSettingsSaveReadBackAndFactoryValues()
        {
            Registry.Users.DeleteSubKeyTree(BackInfoShpApp.RegistryName, false);
            BackInfoShpApp.ColumnaDosis = 4;
            BackInfoShpApp.MaxDistanceToDrawStop = 350.5f;
            BackInfoShpApp.SaveToRegistry();
            BackInfoShpApp.ValoresFabrica();
            Assert.Equal(1, BackInfoShpApp.ColumnaDosis);
            Assert.Equal(200f, BackInfoShpApp.MaxDistanceToDrawStop);

            BackInfoShpApp.GetInfoFromRegistry();
            Assert.Equal(4, BackInfoShpApp.ColumnaDosis);
            Assert.Equal(350.5f, BackInfoShpApp.MaxDistanceToDrawStop);
            Registry.Users.DeleteSubKeyTree(BackInfoShpApp.RegistryName);
        }

        [Fact]
        public void SectionModuleSettingsSaveReadBackInBothImages()
        {
            Registry.Users.DeleteSubKeyTree(_BackInfoSectSyncro.BackInfoSectSyncro.RegistryName, false);
            // The settings are a struct. new and default both start zeroed, so the reads below can
            // only take their values from the store.
            var info = new _BackInfoSectSyncro.BackInfoSectSyncro();
            info.SectionsModeWork1 = SectionsModeWork.AUTOREAL;
            info.ValvuleRegModeWork1 = ValvuleRegModeWork.ModuleMFR;
            info.FlowResolution = 600;
            info.AnchoLaborSect15 = 350;
            info.SaveToRegistry();
            info.ValoresFabrica(7);
            // After ValoresFabrica(7) the mode is NoUse and AnchoLaborSect15 is 0, neither of them
            // the saved values.
            Assert.Equal(SectionsModeWork.NoUse, info.SectionsModeWork1);
            Assert.Equal(0, info.AnchoLaborSect15);

            var fresh = default(_BackInfoSectSyncro.BackInfoSectSyncro);
            fresh.GetInfoFromRegistry();
            Assert.Equal(SectionsModeWork.AUTOREAL, fresh.SectionsModeWork1);
            Assert.Equal(600, fresh.FlowResolution);
            Assert.Equal(350, fresh.AnchoLaborSect15);

            // The older image reads the same values, without the flow resolution.
            var old = default(_BackInfoSectSyncro1024.BackInfoSectSyncro);
            // The older struct reads the same key as the newer one.
            old.GetInfoFromRegistry();
            Assert.Equal(ValvuleRegModeWork.ModuleMFR, old.ValvuleRegModeWork1);
            Assert.Equal(350, old.AnchoLaborSect15);
            Assert.Equal(Marshal.SizeOf(fresh) - 2, Marshal.SizeOf(old));

            // Marshalling the old image shows its raw layout: the mode byte first and
            // AnchoLaborSect15 as the final Int16, 350.
            IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(old));
            Marshal.StructureToPtr(old, buffer, false);
            Assert.Equal((byte)SectionsModeWork.AUTOREAL, Marshal.ReadByte(buffer, 0));
            Assert.Equal(350, Marshal.ReadInt16(buffer, Marshal.SizeOf(old) - 2));
            // The unmanaged buffer is freed by hand; StructureToPtr was called with false, so
            // nothing inside it needs releasing first.
            Marshal.FreeHGlobal(buffer);
            Registry.Users.DeleteSubKeyTree(_BackInfoSectSyncro.BackInfoSectSyncro.RegistryName);
        }

        [Fact]
        public void CanSteerSettingsSaveReadBackAndFactoryValues()
        {
            // Starts from factory values so earlier runs leave nothing behind; the factory
            // LaborWidth is 8000, which the second reset checks.
            _BackInfoCanSteer.BackInfoCanSteer.ValoresFabrica();
            _BackInfoCanSteer.BackInfoCanSteer.LaborWidth = 1250;
            _BackInfoCanSteer.BackInfoCanSteer.UserSensitivity = 80;
            _BackInfoCanSteer.BackInfoCanSteer.SaveToRegistry();
            _BackInfoCanSteer.BackInfoCanSteer.ValoresFabrica();
            Assert.Equal(8000, _BackInfoCanSteer.BackInfoCanSteer.LaborWidth);
            _BackInfoCanSteer.BackInfoCanSteer.GetInfoFromRegistry(false);
            Assert.Equal(1250, _BackInfoCanSteer.BackInfoCanSteer.LaborWidth);
            Assert.Equal(80, _BackInfoCanSteer.BackInfoCanSteer.UserSensitivity);
            Registry.Users.DeleteSubKeyTree("654149067");
        }

        [Fact]
        public void LightTextsFollowTheLanguageSetByUpdateList()
        {
            // GetString reads whichever table the last UpdateList loaded, so the order of the
            // calls decides which text comes back.
            GetStringIdiomaLight.UpdateList(1);
            Assert.Equal("Hello", GetStringIdiomaLight.GetString(12));
            GetStringIdiomaLight.UpdateList(0);
            Assert.Equal("Si", GetStringIdiomaLight.GetString(13));
        }
    }
}
