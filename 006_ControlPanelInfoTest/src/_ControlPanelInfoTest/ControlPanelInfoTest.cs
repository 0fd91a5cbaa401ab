/*
 * A movable WinForms panel that shows a title label above a vertical stack of item panels, each
 * pairing a caption with a value label. ClearItems resets the stack and sets the title, AddItem
 * appends a panel and grows the control to fit, and UpdateDato writes a value plus the item's unit
 * by index. The designer-built hidden template panel supplies the height and fonts that new items
 * copy. Pressing and dragging with the left mouse button moves the whole control.
 */
namespace _ControlPanelInfoTest
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Collections.Generic;

	using _ControlPanelInfoTest;

	public class ControlPanelInfoTest : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel templatePanel;

		private System.Windows.Forms.Label templateDato;

		private System.Windows.Forms.Label templateTitle;

		public System.Windows.Forms.Label TitleMain;
		private System.Drawing.Point dragOffset;

		public ControlPanelInfoTest()
		{
			InitializeComponent();
		}

		private System.Collections.Generic.List<ControlPanelInfoTest.ItemPanel> items = new System.Collections.Generic.List<ControlPanelInfoTest.ItemPanel>();
		/// <summary>
		/// An out-of-range index is ignored; otherwise the item's value label shows data, then a
		/// separator string from StringTable, then the item's unit.
		/// </summary>
		public void UpdateDato(string data, int item)
		{
			if (item >= 0 && item < items.Count)
			{
				items[item].Dato.Text = (data + StringTable.au(-895489095)) + items[item].Unit;
			}
		}

		public void ClearItems(string title)
		{
			items.Clear();
			// Controls.Clear also removes TitleMain and the hidden template, so both are added
			// back; AddItem reads the template's height for layout.
			Controls.Clear();
			TitleMain.Text = title;
			Controls.Add(TitleMain);
			Controls.Add(templatePanel);
		}

		public void AddItem(string title, string unit)
		{
			// Each item takes the template height plus one pixel, stacked under the title. With a
			// 20-pixel title and a 48-pixel template, item 0 sits at 20 and item 1 at 69.
			int top = (TitleMain.Height + ((templatePanel.Height + 1) * items.Count));
			ControlPanelInfoTest.ItemPanel item = new ControlPanelInfoTest.ItemPanel(title, unit, items.Count, top, templateTitle.Font, templateDato.Font);
			items.Add(item);
			Controls.Add(items[items.Count - 1].Panel1);
			int titleHeight = TitleMain.Height;
			// Grows the control to fit every item: after two items, 2 * 49 + 20 = 118.
			base.Height = ((items.Count * (templatePanel.Height + 1)) + titleHeight);
			BringToFront();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.templatePanel = new System.Windows.Forms.Panel();
			this.templateDato = new System.Windows.Forms.Label();
			this.templateTitle = new System.Windows.Forms.Label();
			this.TitleMain = new System.Windows.Forms.Label();
			this.templatePanel.SuspendLayout();
			this.SuspendLayout();
			this.templatePanel.Controls.Add(this.templateDato);
			this.templatePanel.Controls.Add(this.templateTitle);
			this.templatePanel.Location = new System.Drawing.Point(3, 23);
			this.templatePanel.Name = StringTable.au(-895489103);
			this.templatePanel.Size = new System.Drawing.Size(214, 48);
			this.templatePanel.Visible = false;
			this.templateDato.BackColor = System.Drawing.Color.Black;
			this.templateDato.Font = new System.Drawing.Font(StringTable.au(-895489087), 16F, System.Drawing.FontStyle.Bold);
			this.templateDato.ForeColor = System.Drawing.Color.White;
			this.templateDato.Location = new System.Drawing.Point(0, 21);
			this.templateDato.Name = StringTable.au(-895489069);
			this.templateDato.Size = new System.Drawing.Size(214, 27);
			this.templateDato.Text = StringTable.au(-895489053);
			this.templateDato.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.templateTitle.BackColor = System.Drawing.Color.White;
			this.templateTitle.Font = new System.Drawing.Font(StringTable.au(-895489087), 12F, System.Drawing.FontStyle.Bold);
			this.templateTitle.ForeColor = System.Drawing.Color.Black;
			this.templateTitle.Location = new System.Drawing.Point(0, 0);
			this.templateTitle.Name = StringTable.au(-895489034);
			this.templateTitle.Size = new System.Drawing.Size(214, 21);
			this.templateTitle.Text = StringTable.au(-895489279);
			this.templateTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.TitleMain.Font = new System.Drawing.Font(StringTable.au(-895489087), 11F, System.Drawing.FontStyle.Bold);
			this.TitleMain.ForeColor = System.Drawing.Color.White;
			this.TitleMain.Location = new System.Drawing.Point(0, 0);
			this.TitleMain.Name = StringTable.au(-895489234);
			this.TitleMain.Size = new System.Drawing.Size(221, 20);
			this.TitleMain.Text = StringTable.au(-895489218);
			this.TitleMain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Navy;
			this.Controls.Add(this.TitleMain);
			this.Controls.Add(this.templatePanel);
			this.Name = StringTable.au(-895489205);
			this.Size = new System.Drawing.Size(221, 99);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(OnControlMouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(OnControlMouseDown);
			this.templatePanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void OnControlMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stores the press point relative to the control, which the drag in OnControlMouseMove
			// measures from.
			dragOffset = new System.Drawing.Point(e.X, e.Y);
		}

		private void OnControlMouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button != System.Windows.Forms.MouseButtons.Left)
			{
				return;
			}
			// Shifts by how far the pointer moved from the grab point, keeping that point under
			// the cursor. If grabbed at X 10 and reported at X 15, Left grows by 5.
			Left = (e.X + Left) - dragOffset.X;
			Top = (e.Y + Top) - dragOffset.Y;
		}

		public class ItemPanel
		{
			public System.Windows.Forms.Panel Panel1;
			public System.Windows.Forms.Label Title;
			public System.Windows.Forms.Label Dato;
			public string Unit;
			/// <summary>
			/// Builds a 214x48 panel at x 2 and the given top, with a title label above a value
			/// label. numItem is appended to each control name so items get distinct names.
			/// </summary>
			public ItemPanel(string title, string unit, int numItem, int topPanel, System.Drawing.Font fontTitle, System.Drawing.Font fontDato)
			{
				this.Unit = unit;
				this.Title = new System.Windows.Forms.Label();
				this.Title.BackColor = System.Drawing.Color.Wheat;
				this.Title.Font = fontTitle;
				this.Title.ForeColor = System.Drawing.Color.Black;
				this.Title.Location = new System.Drawing.Point(0, 0);
				this.Title.Name = StringTable.au(-895489143) + numItem.ToString();
				this.Title.Size = new System.Drawing.Size(214, 21);
				this.Title.Text = title;
				this.Title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
				this.Dato = new System.Windows.Forms.Label();
				this.Dato.BackColor = System.Drawing.Color.Black;
				this.Dato.Font = fontDato;
				this.Dato.ForeColor = System.Drawing.Color.White;
				this.Dato.Location = new System.Drawing.Point(0, 21);
				this.Dato.Name = StringTable.au(-895489123) + numItem.ToString();
				this.Dato.Size = new System.Drawing.Size(214, 27);
				this.Dato.Text = StringTable.au(-895489130);
				this.Dato.TextAlign = System.Drawing.ContentAlignment.TopCenter;
				this.Panel1 = new System.Windows.Forms.Panel();
				this.Panel1.Location = new System.Drawing.Point(2, topPanel);
				this.Panel1.Name = StringTable.au(-895489110) + numItem.ToString();
				this.Panel1.Size = new System.Drawing.Size(214, 48);
				this.Panel1.Controls.Add(this.Title);
				this.Panel1.Controls.Add(this.Dato);
			}
		}
	}
}
