/*
 * Each click on the box queries DataAccess with DataSourceString and lists each row's CaptionField
 * value in a modal dialog. OK writes the chosen rows' PrimaryKey values into Text, joined by
 * commas, and Cancel leaves Text as it was.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using Dorvitec.TIDataAccess;

namespace Dorvitec.TComponents.TControls
{
	/// <summary>
	/// A box whose click opens a list of the rows of DataSourceString, shown by CaptionField;
	/// OK puts the chosen rows' PrimaryKey values into Text, joined with ",".
	/// </summary>
	public class SelectItemTextBox:TextBox
	{
		public string CaptionField{get;set;}
		public string PrimaryKey{get;set;}
		public string DataSourceString{get;set;}
		public IDataAccess DataAccess{get;set;}
		public bool IsSingleSelect{get;set;}
		public string PrimaryFieldName{get;set;}
		public string Title{get;set;}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// The query runs again on every click, before the dialog opens; DataAccess and
			// DataSourceString must already be set.
			DataTable dt=DataAccess.ExecuteDataTable(DataSourceString);

			Form f=new Form();
			f.Text=Title;
			f.StartPosition=FormStartPosition.CenterParent;
			ListBox list=new ListBox();
			list.Dock=DockStyle.Fill;
			list.IntegralHeight=false;
			// MultiSimple toggles an item on each click without modifier keys.
			list.SelectionMode=IsSingleSelect?SelectionMode.One:SelectionMode.MultiSimple;
			foreach(DataRow row in dt.Rows)
			{
				list.Items.Add(row[CaptionField].ToString());
			}
			Button ok=new Button();
			ok.Text="确定";
			ok.DialogResult=DialogResult.OK;
			Button cancel=new Button();
			cancel.Text="取消";
			cancel.DialogResult=DialogResult.Cancel;
			FlowLayoutPanel buttons=new FlowLayoutPanel();
			buttons.Dock=DockStyle.Bottom;
			buttons.FlowDirection=FlowDirection.RightToLeft;
			buttons.AutoSize=true;
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			f.Controls.Add(list);
			f.Controls.Add(buttons);
			f.AcceptButton=ok;
			f.CancelButton=cancel;

			using(f)
			{
				if(f.ShowDialog(this)!=DialogResult.OK)
				{
					return;
				}
				ArrayList keys=new ArrayList();
				foreach(int i in list.SelectedIndices)
				{
					// List positions match dt.Rows positions because the items were added in row
					// order; choosing items 1 and 3 from the lines "", A, B, C gives "A,C".
					keys.Add(dt.Rows[i][PrimaryKey].ToString());
				}
				// When nothing is selected, OK sets Text to an empty string and clears the earlier
				// choice.
				Text=string.Join(",",(string[])keys.ToArray(typeof(string)));
			}
		}
	}
}
