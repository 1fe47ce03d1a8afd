namespace telraLor
{	using System;
	using System.Windows.Forms;

	public partial class SizeDlg : System.Windows.Forms.Form
	{
	}
}
