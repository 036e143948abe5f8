/*
 * A component that wraps an OpenFileDialog, exposing only FileName, Filter and ShowDialog, and
 * requires the chosen file to exist. Both constructors create the inner dialog before setting
 * CheckFileExists. The container constructor also registers the component with the given
 * container.
 */
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
	public class DwOpenFileDialog : System.ComponentModel.Component
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null )
				{
					components.Dispose();
				}
				// The inner dialog is not added to components, so it is disposed here separately.
				openFileDialog1.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		}

		#region 可公开访问属性
		public string FileName
		{
			get
			{
				return this.openFileDialog1.FileName;
			}
			set
			{
				this.openFileDialog1.FileName = value;
			}
		}

		public string Filter
		{
			get
			{
				return this.openFileDialog1.Filter;
			}
			set
			{
				this.openFileDialog1.Filter = value;
			}
		}
		#endregion

		#region 构造函数
		public DwOpenFileDialog()
		{
			InitializeComponent();
			this.openFileDialog1.CheckFileExists = true;
		}

		public DwOpenFileDialog(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			this.openFileDialog1.CheckFileExists = true;
		}
		#endregion

		#region 方法
		public System.Windows.Forms.DialogResult ShowDialog()
		{
			DialogResult dr = this.openFileDialog1.ShowDialog();
			return dr;
		}
		#endregion
	}
}
