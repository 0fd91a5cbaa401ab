/*
 * Drives the pilot's other-settings dialog end to end against a registry store of its own under
 * Registry.Users. Each test fills that store with factory values. It registers handlers with
 * WhenShown before calling ShowDialog, so the handlers run once the modal dialog is up. They press
 * the dialog's buttons and answer the number pad, colour picker or message box that a button
 * opens. Results are checked on the static BackInfoPilot settings, either directly or after
 * reading the store back, and the store is deleted at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using _BackInfoPilot;
using _CargarNum;
using _MensajesPro;
using _OtherConfPilot;
using _SelectColor;

using static FieldTerminal.Tests.Ui;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The other settings dialog, opened on a store of its own and driven as DialogTests does:
    /// a timer in the modal loop taps its buttons and the pads they open.
    /// </summary>
    public class OtherConfPilotTests
    {
        /// <summary>
        /// Looks the named control up on the form with Field and clicks it through Ui.Click, so
        /// tests can name buttons as strings.
        /// </summary>
        static void Click(Form form, string control)
        {
            Ui.Click(Field<Control>(form, control));
        }

        // A store of the test's own, holding the factory values.
        static string NewStore()
        {
            // The 32 hex digits of a new GUID make each key name distinct, so runs never share a
            // store.
            string name = "FieldTerminalTest" + Guid.NewGuid().ToString("N");
            // ValoresFabrica resets the static settings first, so the store receives factory
            // values. The statics that callers read right after, such as GuiaHeadAnchoLinea or
            // GuieCorrectionA, also hold that factory baseline.
            BackInfoPilot.ValoresFabrica();
            BackInfoPilot.SaveToRegistry(name);
            return name;
        }

        [Fact]
        public void NumberColourAndToggleEditsAreSavedOnClose()
        {
            string store = NewStore();
            // Captured before the dialog runs; ActionButton17 is expected to flip it.
            bool correctionA = BackInfoPilot.GuieCorrectionA;
            WhenShown<OtherConfPilot>(f =>
            {
                // Registered before ActionButton01 is clicked, so the handler is waiting when the
                // pad opens; tapping 2, ".", 5 and OK enters 2.5.
                WhenShown<CargarNum>(pad => Tap(pad, "2", ".", "5", "OK"));
                Click(f, "ActionButton01");
                // Pressing the picker's Red button and then OK should leave the name "Red" in
                // GuiaHeadColorLinea.
                WhenShown<SelectColor>(picker => { ((Button)picker.Controls.Find("Red", false)[0]).PerformClick(); Tap(picker, "OK"); });
                Click(f, "ActionButton02");
                Click(f, "ActionButton17");
                Click(f, "KeypadDevice");
            });
            new OtherConfPilot(store).ShowDialog();

            // A fresh read of the store gets the edits back.
            BackInfoPilot.ValoresFabrica();
            // ValoresFabrica just wiped the in-memory values, so these asserts pass only if the
            // dialog wrote its edits to the store.
            BackInfoPilot.GetInfoFromRegistry(store, false);
            Assert.Equal(2.5f, BackInfoPilot.GuiaHeadAnchoLinea);
            Assert.Equal("Red", BackInfoPilot.GuiaHeadColorLinea);
            Assert.Equal(!correctionA, BackInfoPilot.GuieCorrectionA);
            Registry.Users.DeleteSubKeyTree(store);
        }

        [Fact]
        public void FactoryResetRestoresFactoryValuesOnlyWhenConfirmed()
        {
            string store = NewStore();
            float factory = BackInfoPilot.GuiaHeadAnchoLinea;
            BackInfoPilot.GuiaHeadAnchoLinea = 9f;
            // Saving 9 gives a non-factory width that a declined reset must keep and an accepted
            // one must replace.
            BackInfoPilot.SaveToRegistry(store);
            // The first pass declines and the second accepts; the store still holds 9 when the
            // second pass starts.
            foreach (bool yes in new[] { false, true })
            {
                string caption = null;
                WhenShown<OtherConfPilot>(f =>
                {
                    WhenShown<CMensajeOnOff>(m =>
                    {
                        PictureBox picture = Field<PictureBox>(m, "pictureBox1");
                        // The answer depends on where the press lands on the picture: three
                        // quarters across for yes, one quarter for no, both at height 10.
                        int x = yes ? picture.Width * 3 / 4 : picture.Width / 4;
                        // The private MouseDown handler is invoked through reflection with that
                        // position, in place of a real press.
                        m.GetType().GetMethod("PictureBox1_MouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m, new object[] { picture, new MouseEventArgs(MouseButtons.Left, 1, x, 10, 0) });
                    });
                    Click(f, "ActionButton10");
                    // Read while the dialog is still open; after declining, the caption should end
                    // in ":9".
                    caption = Field<Button>(f, "ActionButton01").Text;
                    f.Close();
                });
                new OtherConfPilot(store).ShowDialog();
                // yes gives the factory width, no keeps 9, both in memory and in the caption.
                float expected = yes ? factory : 9f;
                Assert.Equal(expected, BackInfoPilot.GuiaHeadAnchoLinea);
                Assert.EndsWith(":" + expected.ToString(), caption);
            }
            Registry.Users.DeleteSubKeyTree(store);
        }

        [Fact]
        public void NumberPadCancelOrBadEntryKeepsTheValue()
        {
            string store = NewStore();
            float before = BackInfoPilot.GuiaHeadAnchoLinea;
            bool messageShown = false;
            WhenShown<OtherConfPilot>(f =>
            {
                // X closes the pad without applying, so the 7 typed before it must not reach the
                // setting.
                WhenShown<CargarNum>(pad => Tap(pad, "7", "X"));
                Click(f, "ActionButton01");
                // "." does not parse: the message shows and the value stays.
                WhenShown<CargarNum>(pad =>
                {
                    // Nested in the pad handler and registered before OK is tapped, so it is ready
                    // for the message that the lone "." raises.
                    WhenShown<CMensajeOK>(m => { messageShown = true; m.Close(); });
                    Tap(pad, ".", "OK");
                });
                Click(f, "ActionButton01");
                f.Close();
            });
            new OtherConfPilot(store).ShowDialog();
            Assert.True(messageShown);
            Assert.Equal(before, BackInfoPilot.GuiaHeadAnchoLinea);
            Registry.Users.DeleteSubKeyTree(store);
        }

        [Fact]
        public void ADigitsOnlyPadOffersNoSignOrPoint()
        {
            string store = NewStore();
            string[] keys = null;
            WhenShown<OtherConfPilot>(f =>
            {
                // Collects the pad's button captions in control order, then cancels with X so
                // nothing changes.
                WhenShown<CargarNum>(pad => { keys = pad.Controls.OfType<Button>().Select(b => b.Text).ToArray(); Tap(pad, "X"); });
                Click(f, "ActionButton53");
                f.Close();
            });
            new OtherConfPilot(store).ShowDialog();
            Assert.Equal(new[] { "7", "8", "9", "<", "4", "5", "6", "C", "1", "2", "3", "X", "0", "OK" }, keys);
            Registry.Users.DeleteSubKeyTree(store);
        }

        [Fact]
        public void EveryCaptionButtonOpensItsPadOnTheValueShown()
        {
            // The buttons whose handlers read their value back from the caption.
            int[] buttons = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 12, 13, 14, 15, 16, 19, 20, 21, 22, 23, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40,
                43, 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 57, 63, 64, 66, 70, 71, 72, 75, 76, 77, 81, 82 };
            string store = NewStore();
            List<string> faults = new List<string>();
            WhenShown<OtherConfPilot>(f =>
            {
                foreach (int n in buttons)
                {
                    // ToString("00") pads to two digits: 1 becomes ActionButton01, 82 stays
                    // ActionButton82.
                    string name = "ActionButton" + n.ToString("00");
                    Button button = Field<Button>(f, name);
                    string start = null;
                    // One watcher per button catches whichever pad opens, number pad or colour
                    // picker. It records the text the pad starts on and cancels with X, so the
                    // setting is left untouched.
                    Timer wait = When<Form>(g => g is CargarNum || g is SelectColor, g =>
                    {
                        // The number pad shows its start value in TextValue; the colour picker
                        // shows it as the form caption.
                        start = g is CargarNum ? Field<TextBox>(g, "TextValue").Text : g.Text;
                        Tap(g, "X");
                    });
                    try
                    {
                        Ui.Click(button);
                    }
                    catch (TargetInvocationException e)
                    {
                        // A throwing handler reaches the test wrapped in
                        // TargetInvocationException. Its inner type is logged, and the unused
                        // watcher is disposed so it cannot catch the next button's pad.
                        faults.Add(name + ": " + e.InnerException.GetType().Name);
                        wait.Dispose();
                        continue;
                    }
                    // A fault is logged if no pad opened or if the caption does not contain the
                    // value the pad started on.
                    if (string.IsNullOrEmpty(start) || !button.Text.Contains(start))
                    {
                        faults.Add(name + ": \"" + button.Text + "\" opened on \"" + start + "\"");
                    }
                }
                f.Close();
            });
            new OtherConfPilot(store).ShowDialog();
            // Faults are gathered over all buttons and asserted once, so one run lists every bad
            // button.
            Assert.Empty(faults);
            Registry.Users.DeleteSubKeyTree(store);
        }
    }
}
