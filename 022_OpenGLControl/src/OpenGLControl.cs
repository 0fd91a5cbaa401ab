/*
 * Implements a lightweight control tree that draws through an OpenGL ES rendering engine instead
 * of native windows, with members named after the WinForms control surface. Render, called on a
 * root, paints the background, then Paint handlers, then children in list order, then the
 * post-paint hook. All drawing is offset by a screen position summed up the Parent chain. Mouse
 * input enters through the Process methods, which hit-test from the last child down to find a
 * target and forward the event to it. One static captured control is set on mouse-down and cleared
 * on mouse-up or click. It redirects mouse-up and pointer-leave handling to the pressed control
 * and triggers its highlighted background.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using _RenderingEngine;
using OpenGLES;

namespace _OpenGLControl
{
    public class OpenGLControl : IDisposable
    {
        #region Member Variables

        public SizeF AutoScaleDimensions = new SizeF(96f, 96f);
        public AutoScaleMode AutoScaleMode = AutoScaleMode.Dpi;
        /// <summary>
        /// Transparent by default, so OnPaintBackground fills nothing unless a colour is assigned.
        /// </summary>
        public GradientColor BackColor = SolidColor.Transparent;

        public String BkgndImgName;
        /// <summary>
        /// Overlay drawn over the whole client area while this control holds the capture, giving
        /// pressed feedback; transparent means no overlay.
        /// </summary>
        public GradientColor BkgndOverColor = SolidColor.Transparent;

        /// <summary>
        /// Static, so only one control in the whole process can be captured at a time; the Capture
        /// property and the Process methods read and write it.
        /// </summary>
        public static OpenGLControl CapturedControl;

        /// <summary>
        /// Created in the constructor with this control as owner, so Add sets each child's Parent
        /// to this control.
        /// </summary>
        public OpenGLControlList Controls;

        public bool Enabled = true;

        public bool Focused;
        public String FontFamily;

        /// <summary>
        /// The -1 initial values are replaced by InitializeComponent (bold 0, size 14) during
        /// construction.
        /// </summary>
        public int FontBold = -1;
        public float FontSize = -1;
        public GradientColor ForeColor = SolidColor.White;

        public int Height;
        public bool IsDisposed;
        public int Left;

        public String Name = String.Empty;
        public OpenGLControl Parent;


        /// <summary>
        /// Counts how many times Render got past the visibility check.
        /// </summary>
        public int RenderTimes;
        public object Tag;

        /// <summary>
        /// Milliseconds between the last press and release, computed in OnMouseUp from
        /// Environment.TickCount.
        /// </summary>
        public int PressedTickElapsed;
        /// <summary>
        /// Environment.TickCount taken at mouse-down; ProcessMouseMove backdates it to suppress
        /// EventClickEx.
        /// </summary>
        public int PressedTickCount;
        public int Top;
        public int TabIndex = -1;

        public bool TabStop = true;

        public String Text = String.Empty;

        public Align TextAlign = Align.Left | Align.VCenter;


        public bool Visible = true;


        public int Width;
        /// <summary>
        /// Cached absolute offsets from CalcScreenPos; every drawing helper adds them to its local
        /// coordinates, so they are only as current as the last CalcScreenPos call.
        /// </summary>
        protected int _leftInScreen;
        protected int _topInScreen;

        private EventHandler PrivateClickEvent;

        private EventHandler PrivateDoubleClickEvent;

        private KeyEventHandler PrivateKeyDownEvent;

        private KeyPressEventHandler PrivateKeyPressEvent;

        private KeyEventHandler PrivateKeyUpEvent;

        private EventHandler PrivateLostFocusEvent;

        private MouseEventHandler PrivateMouseDownEvent;

        private MouseEventHandler PrivateMouseMoveEvent;

        private MouseEventHandler PrivateMouseUpEvent;

        private EventHandler PrivateOnEventClickEx;

        private PaintEventHandler PrivatePaintEvent;

        private EventHandler PrivateResizeEvent;

        private EventHandler PrivateTextChangedEvent;

        #endregion

        #region Member Functions

        /// <summary>
        /// Controls must exist before InitializeComponent so the list is never null on a live
        /// control.
        /// </summary>
        public OpenGLControl()
        {
            Controls = new OpenGLControlList(this);
            InitializeComponent();
        }

        static OpenGLControl()
        {
        }

        #endregion

        #region Member Properties

        public int Bottom
        {
            get { return (Top + Height); }
        }

        public Rectangle Bounds
        {
            get { return new Rectangle(Left, Top, Width, Height); }
            set
            {
                Left = value.Left;
                Top = value.Top;
                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <summary>
        /// Reading compares against the shared static; setting false clears the static whichever
        /// control holds it, not only when this one does.
        /// </summary>
        public bool Capture
        {
            get { return (this == CapturedControl); }
            set
            {
                if (value)
                {
                    CapturedControl = this;
                }
                else
                {
                    CapturedControl = null;
                }
            }
        }

        /// <summary>
        /// Local coordinates with origin (0,0); the drawing helpers translate them to screen space.
        /// </summary>
        public Rectangle ClientRectangle
        {
            get { return new Rectangle(0, 0, Width, Height); }
        }

        public Size ClientSize
        {
            get { return new Size(Width, Height); }
            set
            {
                Width = value.Width;
                Height = value.Height;
            }
        }

        public Point Location
        {
            get { return new Point(Left, Top); }
            set
            {
                Left = value.X;
                Top = value.Y;
            }
        }

        /// <summary>
        /// Forwards to the WinForms static, so it reports global button state, not state per
        /// control.
        /// </summary>
        public static MouseButtons MouseButtons
        {
            get { return Control.MouseButtons; }
        }

        public static Point MousePosition
        {
            // Screen coordinates from WinForms; IsContainingMouse converts them with
            // PointToClient.
            get { return Control.MousePosition; }
        }

        public int Right
        {
            get { return (Left + Width); }
        }

        public Size Size
        {
            get { return new Size(Width, Height); }
            set
            {
                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <summary>
        /// Each event is kept in a private delegate field so the On methods below can test it for
        /// null and invoke it directly.
        /// </summary>
        public event EventHandler Click
        {
            add { PrivateClickEvent += value; }
            remove { PrivateClickEvent -= value; }
        }

        public event EventHandler DoubleClick
        {
            add { PrivateDoubleClickEvent += value; }
            remove { PrivateDoubleClickEvent -= value; }
        }

        public event KeyEventHandler KeyDown
        {
            add { PrivateKeyDownEvent += value; }
            remove { PrivateKeyDownEvent -= value; }
        }

        public event KeyPressEventHandler KeyPress
        {
            add { PrivateKeyPressEvent += value; }
            remove { PrivateKeyPressEvent -= value; }
        }

        public event KeyEventHandler KeyUp
        {
            add { PrivateKeyUpEvent += value; }
            remove { PrivateKeyUpEvent -= value; }
        }

        public event EventHandler LostFocus
        {
            add { PrivateLostFocusEvent += value; }
            remove { PrivateLostFocusEvent -= value; }
        }

        public event MouseEventHandler MouseDown
        {
            add { PrivateMouseDownEvent += value; }
            remove { PrivateMouseDownEvent -= value; }
        }
        public event MouseEventHandler MouseMove
        {
            add { PrivateMouseMoveEvent += value; }
            remove { PrivateMouseMoveEvent -= value; }
        }

        public event MouseEventHandler MouseUp
        {
            add { PrivateMouseUpEvent += value; }
            remove { PrivateMouseUpEvent -= value; }
        }

        public event EventHandler EventClickEx
        {
            add { PrivateOnEventClickEx += value; }
            remove { PrivateOnEventClickEx -= value; }
        }

        public event PaintEventHandler Paint
        {
            add { PrivatePaintEvent += value; }
            remove { PrivatePaintEvent -= value; }
        }

        public event EventHandler Resize
        {
            add { PrivateResizeEvent += value; }
            remove { PrivateResizeEvent -= value; }
        }

        public event EventHandler TextChanged
        {
            add { PrivateTextChangedEvent += value; }
            remove { PrivateTextChangedEvent -= value; }
        }

        #endregion

        #region IDisposable Interface

        public virtual void Dispose()
        {
        }

        #endregion

        #region Functions

        public void BringToFront()
        {
        }

        /// <summary>
        /// Clicking releases the capture first, so the pressed overlay is gone by the time handlers
        /// run.
        /// </summary>
        protected virtual void OnClick(EventArgs e)
        {
            Capture = false;
            if (PrivateClickEvent != null)
            {
                PrivateClickEvent(this, e);
            }
        }

        protected virtual void OnDoubleClick(EventArgs e)
        {
            if (PrivateDoubleClickEvent != null)
            {
                PrivateDoubleClickEvent(this, e);
            }
        }

        protected virtual void OnKeyDown(KeyEventArgs e)
        {
            if (PrivateKeyDownEvent != null)
            {
                PrivateKeyDownEvent(this, e);
            }
        }

        protected virtual void OnKeyPress(KeyPressEventArgs e)
        {
            if (PrivateKeyPressEvent != null)
            {
                PrivateKeyPressEvent(this, e);
            }
        }

        protected virtual void OnKeyUp(KeyEventArgs e)
        {
            if (PrivateKeyUpEvent != null)
            {
                PrivateKeyUpEvent(this, e);
            }
        }

        protected virtual void OnLostFocus(EventArgs e)
        {
            if (PrivateLostFocusEvent != null)
            {
                PrivateLostFocusEvent(this, e);
            }
        }

        protected virtual void OnMouseDown(MouseEventArgs e)
        {
            // Capture goes to the pressed control, so later mouse-up and move routing
            // (ProcessMouseUp, ProcessMouseMove) sends release to it even if the pointer has moved
            // elsewhere.
            Capture = true;
            PressedTickCount = Environment.TickCount;
            if (PrivateMouseDownEvent != null)
            {
                PrivateMouseDownEvent(this, e);
            }
        }

        protected virtual void OnMouseUp(MouseEventArgs e)
        {
            Capture = false;
            // Tick difference in milliseconds; e.g. press at 5000 and release at 5400 gives 400,
            // under 1000, so EventClickEx fires before MouseUp handlers.
            PressedTickElapsed = (Environment.TickCount - PressedTickCount);
            if ((PrivateOnEventClickEx != null) && (PressedTickElapsed < 1000))
            {
                PrivateOnEventClickEx(this, EventArgs.Empty);
            }
            if (PrivateMouseUpEvent != null)
            {
                PrivateMouseUpEvent(this, e);
            }
        }

        protected virtual void OnMouseMove(MouseEventArgs e)
        {
            if (PrivateMouseMoveEvent != null)
            {
                PrivateMouseMoveEvent(this, e);
            }
        }

        protected virtual void OnPaint(PaintEventArgs e)
        {
            if (PrivatePaintEvent != null)
            {
                PrivatePaintEvent(this, e);
            }
        }

        /// <summary>
        /// Called by Render after all children have rendered, so overrides draw on top of children.
        /// </summary>
        protected virtual void OnPostPaint(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Order matters: solid fill, then the background image at the local origin, then the
        /// capture overlay on top of both.
        /// </summary>
        protected virtual void OnPaintBackground(PaintEventArgs e)
        {
            RenderRect(ClientRectangle, BackColor);
            // Both null and empty names skip the image.
            if ((BkgndImgName != null) && (BkgndImgName != String.Empty))
            {
                RenderImage(BkgndImgName, 0, 0, Align.Left | Align.Top);
            }
            if (Capture)
            {
                RenderRect(ClientRectangle, BkgndOverColor);
            }
        }

        protected virtual void OnResize(EventArgs e)
        {
            if (PrivateResizeEvent != null)
            {
                PrivateResizeEvent(this, e);
            }
        }

        protected virtual void OnTextChanged(EventArgs e)
        {
            if (PrivateTextChangedEvent != null)
            {
                PrivateTextChangedEvent(this, e);
            }
        }

        /// <summary>
        /// Subtracts the absolute offset; e.g. a control at screen offset (18, 40) maps point (30,
        /// 50) to (12, 10).
        /// </summary>
        public Point PointToClient(Point p)
        {
            CalcScreenPos();
            return new Point(p.X - _leftInScreen, p.Y - _topInScreen);
        }

        public Point PointToScreen(Point p)
        {
            CalcScreenPos();
            return new Point(p.X + _leftInScreen, p.Y + _topInScreen);
        }

        public Rectangle RectangleToClient(Rectangle r)
        {
            CalcScreenPos();
            return new Rectangle(r.Left - _leftInScreen, r.Top - _topInScreen, r.Width, r.Height);
        }

        public Rectangle RectangleToScreen(Rectangle r)
        {
            CalcScreenPos();
            return new Rectangle(r.Left + _leftInScreen, r.Top + _topInScreen, r.Width, r.Height);
        }

        public virtual void Refresh()
        {
        }

        public void ResumeLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void SuspendLayout()
        {
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = SolidColor.Transparent;
            FontFamily = "Arial";
            FontBold = 0;
            FontSize = 14;
            ForeColor = SolidColor.White;
            Name = "OpenGLControl";
            Text = String.Empty;
            ResumeLayout(false);
        }

        /// <summary>
        /// Invisible controls never contain the mouse, which also hides them and their children
        /// from hit-testing.
        /// </summary>
        public bool IsContainingMouse()
        {
            if (!Visible)
            {
                return false;
            }

            Point mousePos = PointToClient(MousePosition);
            if (ClientRectangle.Contains(mousePos) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the deepest visible, enabled control under the pointer. A disabled control
        /// returns null, which also blocks its children.
        /// </summary>
        public OpenGLControl GetControlFromMousePos(bool ignoreThis)
        {
            if (IsContainingMouse() == false)
            {
                return null;
            }

            if (Enabled == false)
            {
                return null;
            }

            // Searches children from last to first because Render draws them in index order, so
            // the last drawn child is topmost and wins.
            for (int i = (Controls.Count - 1); i >= 0; i--)
            {
                // Children are always searched with ignoreThis false, so any child under the
                // pointer can be returned; ignoreThis only excludes the control this call started
                // on.
                OpenGLControl ctrlFromPos = Controls[i].GetControlFromMousePos(false);
                if (ctrlFromPos != null)
                {
                    return ctrlFromPos;
                }
            }

            // With ignoreThis, a hit on this control alone counts as no hit, letting a root pass
            // input through when no child is under the pointer.
            if (ignoreThis)
            {
                return null;
            }

            return this;
        }

        /// <summary>
        /// Returns true only when the hit control received the mouse-up itself.
        /// </summary>
        public bool ProcessMouseUp(MouseEventArgs e, bool ignoreThis)
        {
            OpenGLControl ctrlFromPos = GetControlFromMousePos(ignoreThis);
            // A captured control other than the hit one gets the mouse-up instead, so a press
            // released outside its control still ends that control's capture, and the control
            // under the pointer receives nothing.
            if ((CapturedControl != null) && (CapturedControl != ctrlFromPos))
            {
                CapturedControl.OnMouseUp(e);
                return false;
            }

            if (ctrlFromPos == null)
            {
                return false;
            }

            ctrlFromPos.OnMouseUp(e);
            return true;
        }

        /// <summary>
        /// No capture check here: the hit control always receives the press and takes the capture.
        /// </summary>
        public bool ProcessMouseDown(MouseEventArgs e, bool ignoreThis)
        {
            OpenGLControl ctrlFromPos = GetControlFromMousePos(ignoreThis);
            if (ctrlFromPos == null)
            {
                return false;
            }

            ctrlFromPos.OnMouseDown(e);
            return true;
        }

        public bool ProcessMouseMove(MouseEventArgs e, bool ignoreThis)
        {
            OpenGLControl ctrlFromPos = GetControlFromMousePos(ignoreThis);
            // Leaving the captured control while pressed ends its press early with a mouse-up; the
            // move itself is not delivered and false is returned.
            if ((CapturedControl != null) && (CapturedControl != ctrlFromPos))
            {
                // Backdating the press keeps this mouse-up from counting as an EventClickEx click.
                CapturedControl.PressedTickCount = (Environment.TickCount - 1000);
                CapturedControl.OnMouseUp(e);
                return false;
            }

            if (ctrlFromPos == null)
            {
                return false;
            }

            ctrlFromPos.OnMouseMove(e);
            return true;
        }

        /// <summary>
        /// Click and double-click go only to the control under the pointer, regardless of capture.
        /// </summary>
        public bool ProcessClick(EventArgs e, bool ignoreThis)
        {
            OpenGLControl ctrlFromPos = GetControlFromMousePos(ignoreThis);
            if (ctrlFromPos == null)
            {
                return false;
            }

            ctrlFromPos.OnClick(e);
            return true;
        }

        public bool ProcessDoubleClick(EventArgs e, bool ignoreThis)
        {
            OpenGLControl ctrlFromPos = GetControlFromMousePos(ignoreThis);
            if (ctrlFromPos == null)
            {
                return false;
            }

            ctrlFromPos.OnDoubleClick(e);
            return true;
        }

        /// <summary>
        /// Invisible controls skip their whole subtree, children included.
        /// </summary>
        public void Render()
        {
            if (Visible == false)
            {
                return;
            }

            RenderTimes++;

            // Recomputed before any painting so this control's drawing helpers use its current
            // position and its parents' current positions.
            CalcScreenPos();

            // Paint args are null in both calls, so Paint handlers and overrides must not
            // dereference them.
            OnPaintBackground(null);

            OnPaint(null);

            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].Render();
            }

            OnPostPaint(null);
        }

        /// <summary>
        /// Sums Left and Top from this control up through every Parent; e.g. Left values 10 (root),
        /// 5 (child), 3 (grandchild) give 18 for the grandchild.
        /// </summary>
        public void CalcScreenPos()
        {
            int left = 0;
            int top = 0;

            OpenGLControl control = this;
            do
            {
                left = (left + control.Left);
                top = (top + control.Top);
                control = control.Parent;
            } while (control != null);

            _leftInScreen = left;
            _topInScreen = top;
        }

        /// <summary>
        /// Transparent colours are skipped before any engine call.
        /// </summary>
        public void RenderRect(Rectangle rc, GradientColor color)
        {
            if (color.IsTransparent == false)
            {
                RenderRect(rc.Left, rc.Top, rc.Width, rc.Height, color);
            }
        }

        public void RenderRect(int x, int y, int width, int height, GradientColor color)
        {
            if (color.IsTransparent == false)
            {
                RenderingEngine.RenderRect(_leftInScreen + x, _topInScreen + y, width, height, color);
            }
        }

        /// <summary>
        /// Forwards to the engine's uncached lookup; GetImageSize uses the cached one.
        /// </summary>
        public Size GetImageSizeWithoutCache(String imageFileName)
        {
            return RenderingEngine.GetResImageSizeWithoutCache(imageFileName);
        }

        public Size GetImageSize(String imageFileName)
        {
            return RenderingEngine.GetResImageSize(imageFileName);
        }


        /// <summary>
        /// Coordinates are local and get the cached screen offset added; align is passed through to
        /// the engine unchanged.
        /// </summary>
        public void RenderImage(String imageName, float x, float y, Align align)
        {
            RenderingEngine.RenderResImage(imageName, _leftInScreen + x, _topInScreen + y, align);
        }

        public void RenderImage(String imageName, float x, float y, Align align, Flip flip)
        {
            RenderingEngine.RenderResImage(imageName, _leftInScreen + x, _topInScreen + y, align, flip);
        }

        public void RenderImage(String imageName, float x, float y, Align align, Flip flip, GradientColor color)
        {
            RenderingEngine.RenderResImage(imageName, _leftInScreen + x, _topInScreen + y, align, flip, color);
        }


        public Size GetTextSize(String fontFileName, int bold, int italic, float fontSize, String text)
        {
            return RenderingEngine.GetTextSizeByResFont(fontFileName, bold, italic, fontSize, text);
        }

        public void SetScissor(int x, int y, int width, int height)
        {
            // gl.Scissor counts y from the bottom, so the top-based local rectangle is flipped
            // against the constant 793; e.g. screen top 100, y 10, height 50 gives 793-100-10-50 =
            // 633.
            gl.Scissor(_leftInScreen + x, 793 - _topInScreen - y - height, width, height);
        }

        public void RenderText(
            String fontFileName,
            int bold,
            int italic,
            float fontSize,
            Align align,
            int x, int y, int width, int height,
            String text,
            GradientColor color)
        {
            // Transparent text returns early, as RenderRect does.
            if (color.IsTransparent) return;

            RenderingEngine.RenderTextByResFont(
                fontFileName,
                bold,
                italic,
                fontSize,
                align,
                _leftInScreen + x,
                _topInScreen + y,
                width,
                height,
                text,
                color);
        }

        #endregion

        #region Nested type: OpenGLControlList

        /// <summary>
        /// Keeps Parent in step with membership, which CalcScreenPos and screen-position drawing
        /// rely on.
        /// </summary>
        public class OpenGLControlList : List<OpenGLControl>
        {
            private OpenGLControl owner;

            public OpenGLControlList(OpenGLControl parent)
            {
                owner = parent;
            }

            /// <summary>
            /// Declared with new, not override, so adding through a List&lt;OpenGLControl&gt;
            /// reference bypasses this and leaves Parent unset.
            /// </summary>
            public new void Add(OpenGLControl control)
            {
                base.Add(control);
                control.Parent = owner;
            }

            public new void Remove(OpenGLControl control)
            {
                base.Remove(control);
                // Parent is cleared even when the control was not in the list.
                control.Parent = null;
            }
        }

        #endregion
    }
}
