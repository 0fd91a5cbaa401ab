/*
 * Renders the program's GL widget tree into a real window and checks pixels, mouse dispatch and
 * widget state. GlWindow opens a borderless form at the screen origin and attaches the program's
 * GL context to it. It then draws one frame of a root OpenGLControl and reads pixels back before
 * the frame is closed. Each test builds a fresh 1026×793 root with a black background and adds
 * widgets. It then reads colours, or drives ProcessMouseDown, ProcessMouseUp and ProcessClick with
 * the cursor placed in screen coordinates, which equal client coordinates because the form has no
 * border and sits at (0,0).
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using _CentroGuideGl;
using _ControlPanelInfoTest;
using _KeyMultiInfoGl;
using _KeyMultiInfoSimpleGl;
using _LabelGl;
using _MessageBoxGl;
using _MiniMapGl;
using _NotificationBtnGl;
using _OpenGL;
using _OpenGLControl;
using _RenderingEngine;
using _WaterSupplyLevelTankGl;

namespace FieldTerminal.Tests
{
    /// <summary>A borderless window at (0,0) with the program's GL context, as on the terminal.</summary>
    public sealed class GlWindow : IDisposable
    {
        /// <summary>
        /// Reads from the current GL context; RenderAndRead calls it after the tree has drawn and
        /// before CloseModelView ends the frame.
        /// </summary>
        [DllImport("libGLESv1_CM.so.1")]
        static extern void glReadPixels(int x, int y, int width, int height, uint format, uint type, byte[] pixels);

        /// <summary>
        /// The host form, disposed only after the GL context made on it is released.
        /// </summary>
        public readonly Form Form;

        public GlWindow()
        {
            // The client size matches the root control's 1026×793, and RenderAndRead flips rows
            // against the 793 height, so the three must change together.
            Form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = Point.Empty, ClientSize = new Size(1026, 793) };
            Form.Show();
            // Pumps the messages raised by Show so the window is on screen before the context is
            // attached to it.
            Application.DoEvents();
            OpenGl.OpenGlAux(Form);
        }

        /// <summary>Draws one frame of the tree and returns the colour at (x, y) before the swap.</summary>
        public Color[] RenderAndRead(OpenGLControl root, params Point[] points)
        {
            // PrepareRender starts the frame and MoveCamara sets the view before the tree draws,
            // so Render always draws into an open frame under a known camera.
            OpenGl.PrepareRender();
            OpenGl.MoveCamara(0, 0, 60, 0, 0, 60);
            root.Render();
            var colors = new Color[points.Length];
            // One four-byte buffer is reused for every point; each read overwrites it before its
            // bytes are copied into a Color.
            var rgba = new byte[4];
            for (int i = 0; i < points.Length; i++)
            {
                // GL rows count from the bottom, so a client Y is flipped against the 793-pixel
                // height: (50, 50) is read from row 742. Each read takes a 1×1 block as four
                // bytes, which the next line uses as red, green, blue and alpha.
                glReadPixels(points[i].X, 793 - 1 - points[i].Y, 1, 1, 0x1908, 0x1401, rgba);
                // FromArgb takes alpha first, so byte 3 leads and bytes 0 to 2 follow.
                colors[i] = Color.FromArgb(rgba[3], rgba[0], rgba[1], rgba[2]);
            }
            OpenGl.CloseModelView();
            return colors;
        }

        public void Dispose()
        {
            // The context goes before the form whose window it was created on.
            OpenGl.Release();
            Form.Dispose();
        }
    }

    public class GlWidgetsTests
    {
        /// <summary>
        /// Every test starts from a new root covering the whole window, so a pixel outside every
        /// widget reads the black background.
        /// </summary>
        static OpenGLControl Root()
        {
            var root = new OpenGLControl { Size = new Size(1026, 793), BackColor = SolidColor.Black };
            return root;
        }

        [Fact]
        public void WidgetTreeRendersBackgroundsWhereTheySit()
        {
            var root = Root();
            var key = new KeyMultiInfoGl { Location = new Point(10, 10), Size = new Size(100, 80), BackColor = new SolidColor(0xFFFF0000) };
            var simple = new KeyMultiInfoSimpleGl { Location = new Point(200, 10), Size = new Size(100, 80), BackColor = new SolidColor(0xFF00FF00) };
            var label = new LabelGl { Location = new Point(400, 10), Size = new Size(100, 40), BackColor = new SolidColor(0xFF0000FF), Text = "12.5" };
            var note = new NotificationBtnGl { Location = new Point(600, 10), Size = new Size(100, 40), BackColor = new SolidColor(0xFFFFFF00) };
            var hidden = new LabelGl { Location = new Point(800, 10), Size = new Size(100, 40), BackColor = new SolidColor(0xFFFFFFFF), Visible = false };
            root.Controls.Add(key);
            root.Controls.Add(simple);
            root.Controls.Add(label);
            root.Controls.Add(note);
            root.Controls.Add(hidden);
            using (var window = new GlWindow())
            {
                // Points 0 to 3 fall inside the four visible widgets, point 4 inside the hidden
                // label and point 5 below every widget.
                var c = window.RenderAndRead(root, new Point(50, 50), new Point(250, 50), new Point(450, 30), new Point(650, 30), new Point(850, 30), new Point(150, 300));
                Assert.Equal(Color.FromArgb(255, 255, 0, 0), c[0]);
                Assert.Equal(Color.FromArgb(255, 0, 255, 0), c[1]);
                // The label carries text, yet (450, 30) is expected to show its blue background.
                Assert.Equal(Color.FromArgb(255, 0, 0, 255), c[2]);
                Assert.Equal(Color.FromArgb(255, 255, 255, 0), c[3]);
                // The hidden white label draws nothing, so its pixel shows the root's black.
                Assert.Equal(Color.FromArgb(255, 0, 0, 0), c[4]);
                Assert.Equal(Color.FromArgb(255, 0, 0, 0), c[5]);
            }
        }

        [Fact]
        public void MouseReachesTheKeyUnderThePointerOnly()
        {
            var root = Root();
            var key = new KeyMultiInfoGl { Location = new Point(100, 100), Size = new Size(100, 80) };
            var disabled = new KeyMultiInfoGl { Location = new Point(300, 100), Size = new Size(100, 80), Enabled = false };
            var hidden = new KeyMultiInfoGl { Location = new Point(500, 100), Size = new Size(100, 80), Visible = false };
            root.Controls.Add(key);
            root.Controls.Add(disabled);
            root.Controls.Add(hidden);
            int clicks = 0, clickEx = 0, held = 0, others = 0;
            key.Click += (s, e) => clicks++;
            key.EventClickEx += (s, e) => clickEx++;
            key.Event3Sec += (s, e) => held++;
            disabled.Click += (s, e) => others++;
            hidden.Click += (s, e) => others++;
            // Every call gets the same args with (0, 0) as the position; only the cursor moves
            // between the key and the other widgets, so the cursor decides which widget is hit.
            var args = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            using (new GlWindow())
            {
                // (150, 140) lies inside the first key, which spans (100, 100) to (200, 180).
                Cursor.Position = new Point(150, 140);
                Application.DoEvents();
                // Each true return says the root handled the event; one down, up and click must
                // give exactly one Click and one EventClickEx.
                Assert.True(root.ProcessMouseDown(args, true));
                Assert.True(root.ProcessMouseUp(args, true));
                Assert.True(root.ProcessClick(EventArgs.Empty, true));
                Assert.Equal(1, clicks);
                Assert.Equal(1, clickEx);

                // A long press: the frame loop feeds the tick while the key is held.
                key.TimerSetMs = 3000;
                // The press sets PressedTickCount; the test then moves TimerCurrent by hand
                // instead of waiting on real time.
                root.ProcessMouseDown(args, true);
                // 1000 ms into a 3000 ms hold, so Event3Sec must not fire yet.
                key.TimerCurrent = key.PressedTickCount + 1000;
                Assert.Equal(0, held);
                // Reaching 3000 ms fires Event3Sec once, and the key no longer holds the capture.
                key.TimerCurrent = key.PressedTickCount + 3000;
                Assert.Equal(1, held);
                Assert.False(key.Capture);

                // (350, 140) is inside the disabled key and (550, 140) inside the hidden one;
                // neither takes the press or the click, so the root reports false.
                foreach (var p in new[] { new Point(350, 140), new Point(550, 140) })
                {
                    Cursor.Position = p;
                    Application.DoEvents();
                    Assert.False(root.ProcessMouseDown(args, true));
                    Assert.False(root.ProcessClick(EventArgs.Empty, true));
                }
                Assert.Equal(0, others);
            }
        }

        [Fact]
        public void MessageBoxReportsTheButtonPressed()
        {
            var root = Root();
            var box = new MessageBoxGl { Location = new Point(257, 160) };
            root.Controls.Add(box);
            var args = EventArgs.Empty;
            using (new GlWindow())
            {
                // The box is shown with one button before any click.
                box.MessageShow("icon", "ok", "OK", "1550420001");
                Assert.True(box.Visible);
                // The button sits 56 px right of and 332 px below the box origin, so the cursor
                // goes 100 and 40 px into it.
                Cursor.Position = new Point(257 + 56 + 100, 160 + 332 + 40);
                Application.DoEvents();
                Assert.True(root.ProcessClick(args, true));
                // The click hides the box, and the single button counts as yes in ResuOk.
                Assert.False(box.Visible);
                Assert.True(box.ResuOk);

                // With two buttons the first ("no") starts at x offset 56 and the second ("yes")
                // at offset 257; clicking the first leaves ResuOk false.
                box.MessageShow("icon", "no", "No", "yes", "Yes", "1550420002");
                Cursor.Position = new Point(257 + 56 + 100, 160 + 332 + 40);
                Application.DoEvents();
                root.ProcessClick(args, true);
                Assert.False(box.ResuOk);

                // The box is shown again before the next click, which lands at offset 257 on the
                // second button, sets ResuOk and hides the box.
                box.MessageShow("icon", "no", "No", "yes", "Yes", "1550420002");
                Cursor.Position = new Point(257 + 257 + 100, 160 + 332 + 40);
                Application.DoEvents();
                root.ProcessClick(args, true);
                Assert.True(box.ResuOk);
                Assert.False(box.Visible);
            }
        }

        [Fact]
        public void GuideTankAndMiniMapShowTheirValues()
        {
            var root = Root();
            var guide = new CentroGuideGl { Location = new Point(0, 0), Size = new Size(300, 60) };
            var tank = new WaterSupplyLevelTankGl { Location = new Point(0, 100), Size = new Size(200, 120) };
            var map = new MiniMapGl { Location = new Point(300, 100), Size = new Size(200, 200) };
            root.Controls.Add(guide);
            root.Controls.Add(tank);
            root.Controls.Add(map);
            // The guide's Text must equal 0.75 formatted with the same format string the assertion
            // uses.
            guide.UpdateDrawInfo(true, true, 0.75, true);
            Assert.Equal((0.75).ToString("2097602391"), guide.Text);
            // 300 of 1200 litres is 300 / 1200 = 25 %, shown with one decimal as "25.0".
            tank.Update(true, false, 300, 1200, 10, 20);
            Assert.Equal("300", tank.Liters);
            Assert.Equal("25.0", tank.Percents);
            // An empty tank picks image suffix "0" and hides the percent sign.
            tank.Update(true, false, 0, 1200, 10, 20);
            Assert.Equal("0", tank.TankImageSuffix);
            Assert.False(tank.ShowPercentSymbol);
            using (var window = new GlWindow())
            {
                // The point read does not matter; the frame only has to call each widget's Render
                // exactly once.
                window.RenderAndRead(root, new Point(1, 1));
                Assert.Equal(1, map.RenderTimes);
                Assert.Equal(1, guide.RenderTimes);
            }
        }

        [Fact]
        public void ControlPanelListsItsItems()
        {
            // No GlWindow is needed: this panel is an ordinary Control tree whose rows are found
            // by type and name.
            using (var panel = new ControlPanelInfoTest())
            {
                panel.AddItem("Speed", "km/h");
                panel.AddItem("Dose", "l/ha");
                // Index 0 is the first row added. Index 5 has no row; the call must not throw and
                // must change nothing, so the second row keeps its starting value.
                panel.UpdateDato("12", 0);
                panel.UpdateDato("99", 5);
                var rows = new System.Collections.Generic.List<string>();
                // Rows are child Panels whose name starts with the shared prefix; each row's first
                // two controls are read as name and value and joined with '|'.
                foreach (Control row in panel.Controls)
                    if (row is Panel && row.Name.StartsWith("-895489110"))
                        rows.Add(row.Controls[0].Text + "|" + row.Controls[1].Text);
                Assert.Equal(new[] { "Speed|12-895489095km/h", "Dose|-895489130" }, rows);
            }
        }
    }
}
