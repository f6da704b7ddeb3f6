using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dorvitec.TComponents.TControls
{
	/// <summary>
	/// A grey hint inside a text box, shown while the box is empty; it lives in the box's
	/// Controls, so the caller needs no reference to it.
	/// </summary>
	public class InTextboxLabel:Label
	{
		private TextBox box;

		public InTextboxLabel(TextBox box,string text)
		{
			this.box=box;
			this.Text=text;
			this.ForeColor=Color.Gray;
			this.BackColor=box.BackColor;
			this.AutoSize=true;
			this.Location=new Point(1,1);
			this.Cursor=Cursors.IBeam;
			box.Controls.Add(this);
			box.TextChanged+=new EventHandler(box_TextChanged);
			this.Click+=new EventHandler(label_Click);
			box_TextChanged(box,EventArgs.Empty);
		}

		private void box_TextChanged(object sender,EventArgs e)
		{
			this.Visible=box.Text.Length==0;
		}

		private void label_Click(object sender,EventArgs e)
		{
			box.Focus();
		}
	}
}
