using System;
using System.Windows.Forms;

namespace Dorvitec.TComponents.TControls
{
	/// <summary>
	/// A text box that names the column its caller filters with it.
	/// </summary>
	public class MyTextBox:TextBox
	{
		public string PrimaryFieldName{get;set;}
	}
}
