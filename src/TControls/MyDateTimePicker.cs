using System;
using System.Windows.Forms;

namespace Dorvitec.TComponents.TControls
{
	/// <summary>
	/// A date picker that names the column its caller filters with it.
	/// </summary>
	public class MyDateTimePicker:DateTimePicker
	{
		public string PrimaryFieldName{get;set;}
	}
}
