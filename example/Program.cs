// Example host: one window showing the library's controls over the SQL Server stand-in of stubs/,
// made from src/schema.sql and sample.sql.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Dorvitec.Stubs;
using Dorvitec.TIDataAccess;
using Dorvitec.TComponents.TControls;
using Dorvitec.TComponents.Util;

namespace Dorvitec.Example
{
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			// schema.sql and sample.sql are read from the executable's directory and joined into
			// one script, so both files must sit beside the binary.
			string dir=AppDomain.CurrentDomain.BaseDirectory;
			IDataAccess db=new SqliteDataAccess(File.ReadAllText(Path.Combine(dir,"schema.sql"))+File.ReadAllText(Path.Combine(dir,"sample.sql")));

			// Every entry needs a string Tag, because Section turns each control's Tag into its
			// label.
			ArrayList records=new ArrayList();
			// The WHERE clause from RightGoodsFormat, filled with user u1, keeps only the goods
			// that user's brand rights allow.
			records.Add(Picker("货号 (u1)",Util.GoodsDataSourceString+" WHERE "+string.Format(Util.RightGoodsFormat,"u1"),Util.GoodsPrimaryFieldName,Util.GoodsCaptionFieldName,db));
			records.Add(Picker("店铺编号",Util.CustomerDataSourceString,Util.CustomerPrimaryFieldName,Util.CustomerCaptionFieldName,db));
			records.Add(Picker("仓库编号",Util.WarehouseDataSourceString,Util.WarehousePrimaryFieldName,Util.WarehouseCaptionFieldName,db));
			records.Add(Picker("VIP卡号",Util.VipDataSourceString,Util.VipPrimaryFieldName,Util.VipCaptionFieldName,db));
			// The size count is a plain Label, not a picker; it still gets a Tag for Section to
			// read.
			Label size=new Label();
			size.Tag="SIZE数量";
			size.Text=Util.GetSizeCount(db).ToString();
			records.Add(size);

			// AutoScroll lets the five sections scroll when they overflow the 1100×760 window.
			FlowLayoutPanel panel=new FlowLayoutPanel();
			panel.Dock=DockStyle.Fill;
			panel.AutoScroll=true;
			panel.Controls.Add(Section("货品",Util.GetGoodsFilterControls(db)));
			panel.Controls.Add(Section("店铺",Util.GetCustomerFilterControls(db)));
			panel.Controls.Add(Section("仓库",Util.GetWarehouseFilterControls(db)));
			panel.Controls.Add(Section("VIP",Util.GetVipFilterControls(db)));
			panel.Controls.Add(Section("记录",records));
			Form f=new Form();
			f.Text="TComponents";
			f.Size=new Size(1100,760);
			f.Controls.Add(panel);
			Application.Run(f);
		}

		/// <summary>
		/// The controls in their order, each beside a label with its Tag.
		/// </summary>
		static Control Section(string title,ArrayList controls)
		{
			// The header spans both columns, and each control adds a label and then itself, so
			// labels fill column 0 and controls fill column 1; a Tag that is not a string makes
			// the cast throw.
			TableLayoutPanel t=new TableLayoutPanel();
			t.ColumnCount=2;
			t.AutoSize=true;
			Label head=new Label();
			head.Text=title;
			head.Font=new Font(head.Font,FontStyle.Bold);
			t.Controls.Add(head);
			t.SetColumnSpan(head,2);
			foreach(Control c in controls)
			{
				Label l=new Label();
				l.Text=(string)c.Tag;
				l.AutoSize=true;
				t.Controls.Add(l);
				t.Controls.Add(c);
			}
			return t;
		}

		static SelectItemTextBox Picker(string tag,string source,string primary,string caption,IDataAccess db)
		{
			SelectItemTextBox sk=new SelectItemTextBox();
			sk.Tag=tag;
			sk.DataSourceString=source;
			sk.PrimaryKey=primary;
			sk.CaptionField=caption;
			sk.DataAccess=db;
			// ReadOnly means Text changes only through the dialog that a click opens.
			sk.ReadOnly=true;
			sk.Title="选择"+tag;
			return sk;
		}
	}
}
