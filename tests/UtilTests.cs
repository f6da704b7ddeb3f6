/*
 * Tests that build each of Util's filter lists and record pickers over a fresh in-memory SQLite
 * database made from schema.sql plus each test's own INSERTs. They check each control's Tag and
 * PrimaryFieldName, the lines each picker's dialog lists, the grey hints and the shutout boxes.
 * Pick drives the modal picker dialog: a WinForms Timer ticks inside the dialog's message loop,
 * finds the open form, reads its list, selects rows and presses a button. Because every test
 * builds its own database, no data carries over between tests.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using Dorvitec.Stubs;
using Dorvitec.TComponents.TControls;
using Dorvitec.TComponents.Util;

public class UtilTests
{
	#region helpers
	/// <summary>
	/// The rows script is appended to the schema, so Db("") gives every table empty.
	/// </summary>
	static SqliteDataAccess Db(string rows)
	{
		return new SqliteDataAccess(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"schema.sql"))+rows);
	}

	/// <summary>
	/// "Tag:PrimaryFieldName" of each control, in order.
	/// </summary>
	static string[] Fields(ArrayList a)
	{
		// The property is read by reflection because the control types share no base that declares
		// PrimaryFieldName; a control without that property makes GetValue throw a
		// NullReferenceException.
		return a.Cast<Control>().Select(c=>c.Tag+":"+c.GetType().GetProperty("PrimaryFieldName").GetValue(c,null)).ToArray();
	}

	static Control Find(ArrayList a,string tag)
	{
		// Returns null when no control has the tag, which the shutout test relies on, and throws
		// if two controls share it.
		return a.Cast<Control>().SingleOrDefault(c=>(string)c.Tag==tag);
	}

	static string Hint(Control box)
	{
		return box.Controls.OfType<InTextboxLabel>().Single().Text;
	}

	/// <summary>
	/// Clicks the picker; when its dialog is open, choose selects rows of its list and returns the button to press.
	/// Returns the lines that the list showed, once the dialog's title is checked.
	/// </summary>
	static string[] Pick(Control box,Func<ListBox,DialogResult> choose)
	{
		string[] lines=null;
		string title=null;
		// This Timer ticks on the UI thread, and ShowDialog runs a nested message loop, so the
		// ticks still fire while OnClick is blocked on the dialog.
		Timer t=new Timer();
		t.Interval=50;
		t.Tick+=delegate
		{
			Form f=Application.OpenForms.Cast<Form>().FirstOrDefault(x=>x.Visible && x.Controls.OfType<ListBox>().Any());
			// Until the dialog is visible the tick does nothing and waits for the next one.
			if(f==null)
			{
				return;
			}
			// Stopped first so that no later tick acts on the same dialog again.
			t.Stop();
			title=f.Text;
			ListBox list=f.Controls.OfType<ListBox>().Single();
			lines=list.Items.Cast<string>().ToArray();
			DialogResult r=choose(list);
			// The button is found by its DialogResult; clicking it closes the dialog, and
			// ShowDialog then returns that result.
			f.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b=>b.DialogResult==r).PerformClick();
		};
		t.Start();
		// OnClick is protected, so it is called by reflection; the call returns only after the
		// dialog has closed.
		typeof(Control).GetMethod("OnClick",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(box,new object[]{EventArgs.Empty});
		t.Dispose();
		Assert.Equal(((SelectItemTextBox)box).Title,title);
		return lines;
	}

	static string[] List(Control box)
	{
		// Pressing Cancel leaves the box's Text as it was.
		return Pick(box,l=>DialogResult.Cancel);
	}
	#endregion

	#region Util
	[Fact]
	public void GoodsFilter()
	{
		ArrayList a=Util.GetGoodsFilterControls(Db("INSERT INTO dictBrand VALUES('B');INSERT INTO dictBrand VALUES('A');INSERT INTO dictBrand VALUES(NULL);"));
		Assert.Equal(new[]{"品牌:brand","类别:category","系列:range","年份:year","季节:season","性别:sex","款型:pattern","面料:material","授权:authorisation","上货日期:newold","录入日期:Input_Date","货号:goods_no","停用标志:shutout"},Fields(a));
		// B and A come back sorted, after one empty leading line; the NULL brand adds no line of
		// its own.
		Assert.Equal(new[]{"","A","B"},List((Control)a[0]));
		Assert.Equal("回车刷新项目",Hint(Find(a,"货号")));
		Assert.Equal("0",Find(a,"停用标志").Text);
	}

	[Fact]
	public void CustomerFilter()
	{
		SqliteDataAccess db=Db("INSERT INTO customer(customer_id,[level],[group]) VALUES('C1','L2','G1');INSERT INTO customer(customer_id,[level]) VALUES('C2','L2');");
		ArrayList a=Util.GetCustomerFilterControls(db);
		Assert.Equal(new[]{"区域:region","组:[group]","经营方式:mathod","城市:city","法人:fictitiousPerson","类别:sort","省份:province","级别:level","店铺编号:customer_id","店铺简称:abbrev","停用标志:shutout"},Fields(a));
		// The empty first line appears although no level is empty, and the two L2 rows are shown
		// once.
		Assert.Equal(new[]{"","L2"},List(Find(a,"级别")));
		// PrimaryFieldName is bracket-quoted, and the test shows it still works in a WHERE clause:
		// one customer is in G1.
		Assert.Equal(1,db.ExecuteScalar("SELECT COUNT(0) FROM customer WHERE "+((SelectItemTextBox)Find(a,"组")).PrimaryFieldName+" IN ('G1')"));
		Assert.Equal("回车刷新项目",Hint(Find(a,"店铺简称")));
		Assert.Equal("0",Find(a,"停用标志").Text);
	}

	[Fact]
	public void WarehouseFilter()
	{
		ArrayList a=Util.GetWarehouseFilterControls(Db("INSERT INTO dictRegion VALUES('East');"));
		Assert.Equal(new[]{"区域:region","仓库编号:warehouse_no","仓库名称:warehouse_na","停用标志:shutout"},Fields(a));
		Assert.Equal(new[]{"","East"},List((Control)a[0]));
		Assert.Equal("回车刷新项目",Hint(Find(a,"仓库名称")));
		Assert.Equal("0",Find(a,"停用标志").Text);
	}

	[Fact]
	public void VipFilter()
	{
		ArrayList a=Util.GetVipFilterControls(Db("INSERT INTO CustomerVip(VIP,BirthDate) VALUES('V1','1990-12-01');INSERT INTO CustomerVip(VIP,BirthDate) VALUES('V2',NULL);INSERT INTO CustomerVip(VIP,BirthDate) VALUES('V3','2000-01-01');INSERT INTO VipGrade VALUES('Gold');"));
		// These fields are T-SQL expressions; SqliteDataAccess rewrites ISNULL and the DATEDIFF
		// year form before SQLite runs them.
		Assert.Equal(new[]{"性别:ISNULL(sex,'')","年龄:ISNULL(DATEDIFF(YEAR, BirthDate, GETDATE()),0)","折扣:ISNULL(Discount,0)","发卡店铺:ISNULL(Customer_ID,'')","等级:ISNULL(VipGrade,'')","VIP卡号:vip"},Fields(a));
		int year=DateTime.Now.Year;
		// Birth years 2000 and 1990 give ages year-2000 and year-1990, listed in that order after
		// the empty line.
		Assert.Equal(new[]{"",(year-2000).ToString(),(year-1990).ToString()},List(Find(a,"年龄")));
		Assert.Equal(new[]{"","Gold"},List(Find(a,"等级")));
		Assert.Equal("回车刷新项目",Hint(Find(a,"VIP卡号")));
	}

	[Fact]
	public void SizeCount()
	{
		// The result is 12, not the row count of 3, so it matches the highest number in the size
		// names; with no sizes it is 0.
		Assert.Equal(12,Util.GetSizeCount(Db("INSERT INTO dictSize VALUES('S1');INSERT INTO dictSize VALUES('S12');INSERT INTO dictSize VALUES('S2');")));
		Assert.Equal(0,Util.GetSizeCount(Db("")));
	}

	[Fact]
	public void RecordPickers()
	{
		SqliteDataAccess db=Db("INSERT INTO goods(goods_no) VALUES('G1');INSERT INTO customer(customer_id) VALUES('C1');INSERT INTO warehouse(warehouse_no) VALUES('W1');INSERT INTO CustomerVip(VIP) VALUES('V1');");
		string[,] sources={{Util.GoodsDataSourceString,Util.GoodsPrimaryFieldName,Util.GoodsCaptionFieldName,"G1"},{Util.CustomerDataSourceString,Util.CustomerPrimaryFieldName,Util.CustomerCaptionFieldName,"C1"},{Util.WarehouseDataSourceString,Util.WarehousePrimaryFieldName,Util.WarehouseCaptionFieldName,"W1"},{Util.VipDataSourceString,Util.VipPrimaryFieldName,Util.VipCaptionFieldName,"V1"}};
		for(int i=0;i<4;i++)
		{
			SelectItemTextBox sk=new SelectItemTextBox();
			sk.DataSourceString=sources[i,0];
			sk.PrimaryKey=sources[i,1];
			sk.CaptionField=sources[i,2];
			sk.DataAccess=db;
			sk.Title="选择";
			// With one row, the only listed line and the chosen key both equal the inserted id.
			Assert.Equal(new[]{sources[i,3]},Pick(sk,l=>{l.SetSelected(0,true);return DialogResult.OK;}));
			Assert.Equal(sources[i,3],sk.Text);
		}
	}

	[Fact]
	public void RightGoods()
	{
		SqliteDataAccess db=Db("INSERT INTO goods(goods_no,brand) VALUES('G1','A');INSERT INTO goods(goods_no,brand) VALUES('G2','B');INSERT INTO RightBrand VALUES('u1','A');INSERT INTO RightBrand VALUES('u2','全部');");
		// u1, granted brand A, sees one of the two goods; u2's grant matches both brands; u3, with
		// no grant, sees none.
		Assert.Equal(1,db.ExecuteScalar("SELECT COUNT(0) FROM goods WHERE "+string.Format(Util.RightGoodsFormat,"u1")));
		Assert.Equal(2,db.ExecuteScalar("SELECT COUNT(0) FROM goods WHERE "+string.Format(Util.RightGoodsFormat,"u2")));
		Assert.Equal(0,db.ExecuteScalar("SELECT COUNT(0) FROM goods WHERE "+string.Format(Util.RightGoodsFormat,"u3")));
	}
	#endregion

	#region controls and branches
	[Fact]
	public void PickerChoosesRowsOrCancels()
	{
		SelectItemTextBox sk=(SelectItemTextBox)Util.GetGoodsFilterControls(Db("INSERT INTO dictBrand VALUES('A');INSERT INTO dictBrand VALUES('B');INSERT INTO dictBrand VALUES('C');"))[0];
		// Indices 1 and 3 skip the empty first line and pick A and C.
		Func<ListBox,DialogResult> firstAndLast=l=>{l.SetSelected(1,true);l.SetSelected(3,true);return DialogResult.OK;};
		Pick(sk,firstAndLast);
		Assert.Equal("A,C",sk.Text);
		Pick(sk,l=>{l.SetSelected(2,true);return DialogResult.Cancel;});
		Assert.Equal("A,C",sk.Text);
		// Choosing only the empty line sets Text to "".
		Pick(sk,l=>{l.SetSelected(0,true);return DialogResult.OK;});
		Assert.Equal("",sk.Text);
		sk.IsSingleSelect=true;
		// In single-select mode the second SetSelected replaces the first, so only C stays chosen.
		Pick(sk,firstAndLast);
		Assert.Equal("C",sk.Text);
	}

	[Fact]
	public void HintShowsWhileBoxIsEmpty()
	{
		ArrayList a=Util.GetWarehouseFilterControls(Db(""));
		Form f=new Form();
		f.Controls.AddRange(a.Cast<Control>().ToArray());
		// The form is shown so that Visible reports the hints' real state, since a control inside
		// a hidden form is never Visible.
		f.Show();
		Control box=Find(a,"仓库编号");
		Label hint=box.Controls.OfType<InTextboxLabel>().Single();
		Assert.True(hint.Visible);
		// The shutout box starts with text, so its hint starts hidden.
		Assert.False(Find(a,"停用标志").Controls.OfType<InTextboxLabel>().Single().Visible);
		box.Text="W1";
		Assert.False(hint.Visible);
		box.Text="";
		Assert.True(hint.Visible);
		f.Close();
	}

	[Fact]
	public void NoShutOutBoxWithoutTheColumnOrWhenTheProbeFails()
	{
		string drop="ALTER TABLE goods DROP COLUMN ShutOut;ALTER TABLE customer DROP COLUMN ShutOut;ALTER TABLE warehouse DROP COLUMN ShutOut;";
		// Without the column each list is one control shorter: 12, 10 and 3.
		Assert.Equal(12,Util.GetGoodsFilterControls(Db(drop)).Count);
		Assert.Equal(10,Util.GetCustomerFilterControls(Db(drop)).Count);
		Assert.Equal(3,Util.GetWarehouseFilterControls(Db(drop)).Count);
		SqliteDataAccess failing=Db("");
		// Dropping the syscolumns view makes the column probe fail, and the builders still return
		// their lists, only without the shutout box.
		failing.ExecuteScalar("DROP VIEW syscolumns");
		Assert.Null(Find(Util.GetGoodsFilterControls(failing),"停用标志"));
		Assert.Equal(10,Util.GetCustomerFilterControls(failing).Count);
		Assert.Equal(3,Util.GetWarehouseFilterControls(failing).Count);
	}
	#endregion
}
