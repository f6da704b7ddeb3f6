/*
 * Builds, for four kinds of record (goods, customer, warehouse, VIP), lists of filter controls
 * that each carry a display label in Tag, a database column or SQL expression in PrimaryFieldName
 * and, for pick lists, the SQL that fills the list. The same IDataAccess is handed to every pick
 * list and is also queried directly to decide whether an optional ShutOut text box is added.
 * Constants pair a lookup query with the column aliases that serve as its key and caption.
 * GetSizeCount reads the size dictionary to derive a single count.
 */
using System;
using System.Collections;

using Dorvitec.TIDataAccess;

namespace Dorvitec.TComponents.Util
{
	/// <summary>
	/// Holds only static members; the instance constructor does nothing, so callers use the class
	/// name directly.
	/// </summary>
	public class Util
	{
		public Util()
		{
		}


		
		/// <summary>
		/// Goods lookup query; the columns are renamed to the Chinese aliases, and the primary and
		/// caption names below must match those aliases exactly or the lookup cannot find its key
		/// column.
		/// </summary>
		public const string GoodsDataSourceString="SELECT goods_no 货号,goods_name 品名 FROM goods WITH (NOLOCK)";
		public const string GoodsPrimaryFieldName="货号";
		public const string GoodsCaptionFieldName="货号";

		/// <summary>
		/// Customer lookup, keyed and captioned by the 店铺编号 alias.
		/// </summary>
		public const string CustomerDataSourceString="SELECT customer_id 店铺编号,abbrev 店铺简称 FROM customer WITH (NOLOCK)";
		public const string CustomerPrimaryFieldName="店铺编号";
		public const string CustomerCaptionFieldName="店铺编号";

		/// <summary>
		/// Warehouse lookup, keyed and captioned by the 仓库编号 alias.
		/// </summary>
		public const string WarehouseDataSourceString="SELECT warehouse_no 仓库编号,warehouse_na 仓库名称 FROM warehouse WITH (NOLOCK)";
		public const string WarehousePrimaryFieldName="仓库编号";
		public const string WarehouseCaptionFieldName="仓库编号";

		/// <summary>
		/// VIP lookup; the VIP column is renamed VIP卡号, which is also the key and caption name.
		/// </summary>
		public const string VipDataSourceString="SELECT VIP VIP卡号,Name 姓名 FROM CustomerVip WITH (NOLOCK)";
		public const string VipPrimaryFieldName="VIP卡号";
		public const string VipCaptionFieldName="VIP卡号";

		/// <summary>
		/// Filter template for string.Format where both {0} slots receive the same user number; a
		/// row passes when its Brand appears among that user's RightBrand rows, or when the user
		/// has a RightBrand row whose Brand is 全部.
		/// </summary>
		public const string RightGoodsFormat="(Brand IN (SELECT Brand FROM RightBrand WHERE UserNo='{0}') OR (SELECT Brand FROM RightBrand WHERE UserNo='{0}' AND Brand='全部')='全部')";


		/// <summary>
		/// Returns a new list each call, in a fixed order: nine multi-select pick lists, a date
		/// picker, a goods-number box, then the stop-flag box only when the Goods table has a
		/// ShutOut column.
		/// </summary>
		public static ArrayList GetGoodsFilterControls(IDataAccess dataAccess)
		{
			ArrayList a=new ArrayList();
												
			#region SelectItemTextBox
				
			#region 品牌
			// The list stores a reference to the control, so properties set after a.Add still
			// apply to the stored item.
			TControls.SelectItemTextBox sk=new TControls.SelectItemTextBox();
			sk.CaptionField="品牌";
			sk.PrimaryKey="品牌";
			// Wrapping the UNION in a derived table lets one ORDER BY sort the whole result, so
			// the '' row sorts ahead of any non-empty brand and gives the list a blank choice at
			// the top.
			sk.DataSourceString="SELECT * FROM (SELECT '' 品牌 "+"UNION ALL SELECT brand 品牌 FROM dictBrand WITH (NOLOCK) WHERE ISNULL(brand,'')<>'') A "+"ORDER BY [品牌]";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			// Tag holds the label text, while PrimaryFieldName below holds the goods column the
			// control is bound to; the two differ, here 品牌 versus brand.
			sk.Tag="品牌";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="brand";
			sk.Title="选择品牌";
			#endregion

			#region 类别
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="类别";
			sk.PrimaryKey="类别";
			sk.DataSourceString="SELECT * FROM (SELECT '' 类别 UNION ALL SELECT category 类别 FROM dictCategory WITH (NOLOCK) WHERE ISNULL(category,'')<>'') A ORDER BY [类别]";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="类别";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="category";
			sk.Title="选择类别";
			#endregion

			#region 系列
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="系列";
			sk.PrimaryKey="系列";
			sk.DataSourceString="SELECT * FROM (SELECT '' 系列 UNION ALL SELECT range 系列 FROM dictRange WITH (NOLOCK) WHERE ISNULL(range,'')<>'') A ORDER BY [系列]";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="系列";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="range";
			sk.Title="选择系列";
			#endregion

			#region 年份
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="年份";
			sk.PrimaryKey="年份";
			sk.DataSourceString="SELECT * FROM (SELECT '' 年份 UNION ALL SELECT year 年份 FROM dictYear WITH (NOLOCK) WHERE ISNULL(year,'')<>'') A ORDER BY [年份]";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="年份";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="year";
			sk.Title="选择年份";
			#endregion

			#region 季节
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="季节";
			sk.PrimaryKey="季节";
			sk.DataSourceString="SELECT * FROM (SELECT '' 季节 UNION ALL SELECT season 季节 FROM dictSeason WITH (NOLOCK) WHERE ISNULL(season,'')<>'') A ORDER BY [季节]";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="季节";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="season";
			sk.Title="选择季节";
			#endregion

			#region 性别
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="性别";
			sk.PrimaryKey="性别";
			sk.DataSourceString="SELECT * FROM (SELECT '' 性别 UNION ALL SELECT sex 性别 FROM dictSex WITH (NOLOCK) WHERE ISNULL(sex,'')<>'') A ORDER BY [性别]";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="性别";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="sex";
			sk.Title="选择性别";
			#endregion

			#region 款型
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="款型";
			sk.PrimaryKey="款型";
			sk.DataSourceString="SELECT * FROM (SELECT '' 款型 UNION ALL SELECT pattern 款型 FROM dictPattern WITH (NOLOCK) WHERE ISNULL(pattern,'')<>'') A ORDER BY [款型]";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="款型";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="pattern";
			sk.Title="选择款型";
			#endregion

			#region 面料
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="面料";
			sk.PrimaryKey="面料";
			sk.DataSourceString="SELECT * FROM (SELECT '' 面料 UNION ALL SELECT material 面料 FROM dictMaterial WITH (NOLOCK) WHERE ISNULL(material,'')<>'') A ORDER BY [面料]";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="面料";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="material";
			sk.Title="选择面料";
			#endregion

			#region 授权
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="授权";
			sk.PrimaryKey="授权";
			sk.DataSourceString="SELECT * FROM (SELECT '' 授权 UNION ALL SELECT authorisation 授权 FROM dictAuthorisation WITH (NOLOCK) WHERE ISNULL(authorisation,'')<>'') A ORDER BY [授权]";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="授权";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="authorisation";
			sk.Title="选择授权";
			#endregion

			#region 上货日期
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="上货日期";
			sk.PrimaryKey="上货日期";
			// Unlike the other goods lists, values come from the goods table itself, so DISTINCT
			// keeps each newold value once.
			sk.DataSourceString="SELECT * FROM (SELECT '' 上货日期 UNION ALL SELECT DISTINCT newold 上货日期 FROM goods WITH (NOLOCK) WHERE ISNULL(newold,'')<>'') A ORDER BY [上货日期]";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="上货日期";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="newold";
			sk.Title="选择上货日期";
			#endregion

			#endregion

			#region 录入日期
			// No data source is set here; the picker only carries its label and the Input_Date
			// column name.
			TControls.MyDateTimePicker myDateTimePicker1=new TControls.MyDateTimePicker();
			myDateTimePicker1.Tag="录入日期";
			a.Add(myDateTimePicker1);
			myDateTimePicker1.PrimaryFieldName="Input_Date";
			#endregion

			#region 货号
			TControls.MyTextBox myTextBox1=new TControls.MyTextBox();
			myTextBox1.Tag="货号";
			a.Add(myTextBox1);
			myTextBox1.PrimaryFieldName="goods_no";
			// The label object is built around the text box with its hint text; no reference to it
			// is kept here.
			new TControls.InTextboxLabel(myTextBox1,"回车刷新项目");
			#endregion

			#region 停用标志
			try
			{
				// Counts columns named ShutOut on the Goods table through the syscolumns catalog
				// view, so the stop-flag box appears only where the column exists.
				object shutOutCount=dataAccess.ExecuteScalar("SELECT COUNT(0) FROM syscolumns WHERE id=OBJECT_ID('Goods') AND name='ShutOut'");
				// Null and DBNull are tested first, and || short-circuits, so the (int) unbox runs
				// only on a real value; COUNT yields an int, and 0 leaves the box out.
				if(!(shutOutCount==null || shutOutCount==DBNull.Value || (int)shutOutCount<1))
				{
					TControls.MyTextBox myTextBox2=new TControls.MyTextBox();
					new TControls.InTextboxLabel(myTextBox2,"回车刷新项目");
					myTextBox2.Tag="停用标志";
					a.Add(myTextBox2);
					// Defaults the stop-flag filter to 0 before the list is returned.
					myTextBox2.Text="0";
					myTextBox2.PrimaryFieldName="shutout";
				}
			}
			catch
			{
			}
			#endregion

			return a;
		}


		/// <summary>
		/// Same pattern for customers: eight pick lists, shop number and short name boxes, then the
		/// optional stop-flag box for the Customer table.
		/// </summary>
		public static ArrayList GetCustomerFilterControls(IDataAccess dataAccess)
		{
			ArrayList a=new ArrayList();
												
			#region SelectItemTextBox
				
			#region 区域
			TControls.SelectItemTextBox sk=new TControls.SelectItemTextBox();
			sk.CaptionField="区域";
			sk.PrimaryKey="区域";
			// These queries have no ORDER BY, so the blank row and the values come back in
			// whatever order the server returns.
			sk.DataSourceString="SELECT '' 区域 UNION ALL SELECT region 区域 FROM dictRegion WITH (NOLOCK) WHERE ISNULL(region,'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="区域";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="region";
			sk.Title="选择区域";
			#endregion

			#region 组
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="组";
			sk.PrimaryKey="组";
			// group is a reserved word in SQL, so it is bracketed both in the query and in
			// PrimaryFieldName.
			sk.DataSourceString="SELECT '' 组 UNION ALL SELECT [group] 组 FROM dictGroup WITH (NOLOCK) WHERE ISNULL([group],'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="组";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="[group]";
			sk.Title="选择组";
			#endregion

			#region 经营方式
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="经营方式";
			sk.PrimaryKey="经营方式";
			sk.DataSourceString="SELECT '' 经营方式 UNION ALL SELECT mathod 经营方式 FROM dictMathod WITH (NOLOCK) WHERE ISNULL(mathod,'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="经营方式";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="mathod";
			sk.Title="选择经营方式";
			#endregion

			#region 城市
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="城市";
			sk.PrimaryKey="城市";
			sk.DataSourceString="SELECT '' 城市 UNION ALL SELECT city 城市 FROM dictCity WITH (NOLOCK) WHERE ISNULL(city,'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="城市";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="city";
			sk.Title="选择城市";
			#endregion

			#region 法人
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="法人";
			sk.PrimaryKey="法人";
			sk.DataSourceString="SELECT '' 法人 UNION ALL SELECT fictitiousPerson 法人 FROM dictFictitiousPerson WITH (NOLOCK) WHERE ISNULL(fictitiousPerson,'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="法人";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="fictitiousPerson";
			sk.Title="选择法人";
			#endregion

			#region 类别
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="类别";
			sk.PrimaryKey="类别";
			sk.DataSourceString="SELECT '' 类别 UNION ALL SELECT sort 类别 FROM dictSort WITH (NOLOCK) WHERE ISNULL(sort,'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="类别";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="sort";
			sk.Title="选择类别";
			#endregion

			#region 省份
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="省份";
			sk.PrimaryKey="省份";
			sk.DataSourceString="SELECT '' 省份 UNION ALL SELECT province 省份 FROM dictProvince WITH (NOLOCK) WHERE ISNULL(province,'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="省份";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="province";
			sk.Title="选择省份";
			#endregion

			#region 级别
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="级别";
			sk.PrimaryKey="级别";
			// The leading row is NULL rather than '', so the blank choice here holds a null value,
			// while the ISNULL filter still drops empty levels from the DISTINCT list.
			sk.DataSourceString="SELECT NULL 级别 UNION ALL SELECT DISTINCT [level] 级别 FROM customer WITH (NOLOCK) WHERE ISNULL([level],'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="级别";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="level";
			sk.Title="选择级别";
			#endregion

			#endregion


			#region 店铺编号
			// myTextBox1 is reused for later boxes; each is a fresh instance, so earlier list
			// entries are not changed.
			TControls.MyTextBox myTextBox1=new TControls.MyTextBox();
			myTextBox1.Tag="店铺编号";
			a.Add(myTextBox1);
			myTextBox1.PrimaryFieldName="customer_id";
			new TControls.InTextboxLabel(myTextBox1,"回车刷新项目");
			#endregion

			#region 店铺简称
			myTextBox1=new TControls.MyTextBox();
			myTextBox1.Tag="店铺简称";
			a.Add(myTextBox1);
			myTextBox1.PrimaryFieldName="abbrev";
			new TControls.InTextboxLabel(myTextBox1,"回车刷新项目");
			#endregion

			#region 停用标志
			try
			{
				// Same ShutOut probe as for goods, against the Customer table.
				object shutOutCount=dataAccess.ExecuteScalar("SELECT COUNT(0) FROM syscolumns WHERE id=OBJECT_ID('Customer') AND name='ShutOut'");
				if(!(shutOutCount==null || shutOutCount==DBNull.Value || (int)shutOutCount<1))
				{
					myTextBox1=new TControls.MyTextBox();
					new TControls.InTextboxLabel(myTextBox1,"回车刷新项目");
					myTextBox1.Tag="停用标志";
					a.Add(myTextBox1);
					myTextBox1.Text="0";
					myTextBox1.PrimaryFieldName="shutout";
				}
			}
			catch
			{
			}
			#endregion

			return a;
		}


		/// <summary>
		/// Warehouses get one region pick list, number and name boxes, and the optional stop-flag
		/// box probed against the Warehouse table.
		/// </summary>
		public static ArrayList GetWarehouseFilterControls(IDataAccess dataAccess)
		{
			ArrayList a=new ArrayList();
												
			#region SelectItemTextBox
				
			#region 区域
			TControls.SelectItemTextBox sk=new TControls.SelectItemTextBox();
			sk.CaptionField="区域";
			sk.PrimaryKey="区域";
			sk.DataSourceString="SELECT '' 区域 UNION ALL SELECT region 区域 FROM dictRegion WITH (NOLOCK) WHERE ISNULL(region,'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="区域";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="region";
			sk.Title="选择区域";
			#endregion

			#endregion

			#region 仓库编号
			TControls.MyTextBox myTextBox1=new TControls.MyTextBox();
			myTextBox1.Tag="仓库编号";
			a.Add(myTextBox1);
			myTextBox1.PrimaryFieldName="warehouse_no";
			new TControls.InTextboxLabel(myTextBox1,"回车刷新项目");
			#endregion

			#region 仓库名称
			myTextBox1=new TControls.MyTextBox();
			myTextBox1.Tag="仓库名称";
			a.Add(myTextBox1);
			myTextBox1.PrimaryFieldName="warehouse_na";
			new TControls.InTextboxLabel(myTextBox1,"回车刷新项目");
			#endregion

			#region 停用标志
			try
			{
				object shutOutCount=dataAccess.ExecuteScalar("SELECT COUNT(0) FROM syscolumns WHERE id=OBJECT_ID('Warehouse') AND name='ShutOut'");
				if(!(shutOutCount==null || shutOutCount==DBNull.Value || (int)shutOutCount<1))
				{
					myTextBox1=new TControls.MyTextBox();
					new TControls.InTextboxLabel(myTextBox1,"回车刷新项目");
					myTextBox1.Tag="停用标志";
					a.Add(myTextBox1);
					myTextBox1.Text="0";
					myTextBox1.PrimaryFieldName="shutout";
				}
			}
			catch
			{
			}
			#endregion

			return a;
		}

		/// <summary>
		/// VIP filters bind PrimaryFieldName to ISNULL expressions rather than bare columns, and no
		/// stop-flag probe is made.
		/// </summary>
		public static ArrayList GetVipFilterControls(IDataAccess dataAccess)
		{
			ArrayList a=new ArrayList();
												
			#region SelectItemTextBox
				
			#region 性别
			TControls.SelectItemTextBox sk=new TControls.SelectItemTextBox();
			sk.CaptionField="性别";
			sk.PrimaryKey="性别";
			// The sex choices are fixed literals rather than read from a table: blank, 男 and 女.
			sk.DataSourceString="SELECT '' 性别 UNION ALL SELECT '男' 性别 UNION ALL SELECT '女' 性别";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="性别";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			// ISNULL(sex,'') turns a null sex into '', the same value as the blank entry in the
			// list above.
			sk.PrimaryFieldName="ISNULL(sex,'')";
			sk.Title="选择性别";
			#endregion

			#region 年龄
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="年龄";
			sk.PrimaryKey="年龄";
			// DATEDIFF(YEAR,…) counts calendar-year boundaries crossed, not full years, so a birth
			// date late in one year checked early in the next gives 1; a null BirthDate gives a
			// NULL row and there is no blank entry.
			sk.DataSourceString="SELECT DISTINCT DATEDIFF(YEAR, BirthDate, GETDATE()) 年龄 FROM CustomerVIP ORDER BY DATEDIFF(YEAR, BirthDate, GETDATE())";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="年龄";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			// A null birth date evaluates to 0 here, while the list itself offers NULL for such
			// rows.
			sk.PrimaryFieldName="ISNULL(DATEDIFF(YEAR, BirthDate, GETDATE()),0)";
			sk.Title="选择年龄";
			#endregion

			#region 折扣
			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="折扣";
			sk.PrimaryKey="折扣";
			// Lists distinct discounts with no blank entry; the filter expression maps null
			// discounts to 0.
			sk.DataSourceString="SELECT DISTINCT Discount 折扣 FROM  CustomerVIP";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="折扣";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="ISNULL(Discount,0)";
			sk.Title="选择折扣";
			#endregion
			#region 发卡店铺

			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="发卡店铺";
			sk.PrimaryKey="发卡店铺";
			// Offers a blank choice followed by each issuing shop that appears on a VIP card.
			sk.DataSourceString="SELECT '' 发卡店铺 UNION ALL SELECT DISTINCT Customer_ID 发卡店铺 FROM CustomerVIP WHERE ISNULL(Customer_ID,'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="发卡店铺";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="ISNULL(Customer_ID,'')";
			sk.Title="选择发卡店铺";
			#endregion
			#region 等级

			sk=new TControls.SelectItemTextBox();
			sk.CaptionField="等级";
			sk.PrimaryKey="等级";
			// The second SELECT has no alias, but a UNION takes its column names from the first
			// SELECT, so the column is still 等级.
			sk.DataSourceString="SELECT '' 等级 UNION ALL SELECT DISTINCT VipGrade FROM VipGrade WHERE ISNULL(VipGrade,'')<>''";
			sk.DataAccess=dataAccess;
			a.Add(sk);
			sk.Tag="等级";
			sk.ReadOnly=true;
			sk.IsSingleSelect=false;
			sk.PrimaryFieldName="ISNULL(VipGrade,'')";
			sk.Title="选择等级";
			#endregion



			#endregion

			#region VIP卡号
			TControls.MyTextBox myTextBox1=new TControls.MyTextBox();
			myTextBox1.Tag="VIP卡号";
			a.Add(myTextBox1);
			// The VIP card box is bound to the lower-case vip column, although the constant above
			// uses VIP.
			myTextBox1.PrimaryFieldName="vip";
			new TControls.InTextboxLabel(myTextBox1,"回车刷新项目");
			#endregion

			return a;
		}


		#region 获取SIZE数量
		/// <summary>
		/// Takes each dictSize fieldName from its second character for up to ten characters, casts
		/// that to int and returns the largest; for S1…S12 this gives 12.
		/// </summary>
		public static int GetSizeCount(IDataAccess dataAccess)
		{
			// Errors from this query, such as a suffix that will not cast to INT, are not caught
			// here and reach the caller.
			object obj=dataAccess.ExecuteScalar("SELECT MAX(CAST(SUBSTRING(fieldName,2,10) AS INT)) FROM dictSize");
			// MAX over an empty dictSize gives NULL, which arrives as DBNull, and that case is
			// returned as 0.
			if(obj==DBNull.Value || obj==null)
			{
				return 0;
			}
			return (int)obj;
		}
		#endregion
	}
}
