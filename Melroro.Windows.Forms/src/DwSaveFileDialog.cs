/*
 * Wraps a Windows Forms SaveFileDialog in a Component so it can be placed in a container. Its
 * properties read and write straight through to the inner dialog, and ShowDialog returns the inner
 * dialog's result. The inner dialog is created by InitializeComponent, so both constructors must
 * call it before any property is touched.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Melroro.Windows.Forms
{
	/// <summary>
	/// 生成保存文件对话框
	/// </summary>
	public class DwSaveFileDialog:System.ComponentModel.Component
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The wrapped dialog; every property below forwards to it, so it must exist before any of
		/// them is read or set.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		/// <summary>
		/// Only disposes the components container when disposing is true.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
		}
		#endregion

		#region 可公开访问属性
		/// <summary>
		/// BaseSaveFileDialog
		/// </summary>
		public System.Windows.Forms.SaveFileDialog BaseSaveFileDialog
		{
			// Exposes the wrapped dialog itself, giving access to settings this class does not
			// forward.
			get
			{
				return saveFileDialog1;
			}
		}

		/// <summary>
		/// FileName
		/// </summary>
		public string FileName
		{
			get
			{
				return this.saveFileDialog1.FileName;
			}
			set
			{
				this.saveFileDialog1.FileName = value;
			}
		}

		/// <summary>
		/// Title
		/// </summary>
		public string Title
		{
			get
			{
				return this.saveFileDialog1.Title;
			}
			set
			{
				this.saveFileDialog1.Title = value;
			}
		}

		/// <summary>
		/// CheckFileExists
		/// </summary>
		public bool CheckFileExists
		{
			get
			{
				return this.saveFileDialog1.CheckFileExists;
			}
			set
			{
				this.saveFileDialog1.CheckFileExists = value;
			}
		}

		/// <summary> 
		/// CheckPathExists
		/// </summary>
		public bool CheckPathExists
		{
			get
			{
				return this.saveFileDialog1.CheckPathExists;
			}
			set
			{
				this.saveFileDialog1.CheckPathExists = value;
			}
		}

		/// <summary>
		/// Filter
		/// </summary>
		public string Filter
		{
			get
			{
				return this.saveFileDialog1.Filter;
			}
			set
			{
				this.saveFileDialog1.Filter = value;
			}
		}

		/// <summary>
		/// InitialDirectory
		/// </summary>
		public string InitialDirectory
		{
			get
			{
				return this.saveFileDialog1.InitialDirectory;
			}
			set
			{
				this.saveFileDialog1.InitialDirectory = value;
			}
		}

		/// <summary>
		/// ValidateNames
		/// </summary>
		public bool ValidateNames
		{
			get
			{
				return this.saveFileDialog1.ValidateNames;
			}
			set
			{
				this.saveFileDialog1.ValidateNames = value;
			}
		}

		/// <summary>
		/// AddExtension
		/// </summary>
		public bool AddExtension
		{
			get
			{
				return this.saveFileDialog1.AddExtension;
			}
			set
			{
				this.saveFileDialog1.AddExtension = value;
			}
		}

		/// <summary>
		/// CreatePrompt
		/// </summary>
		public bool CreatePrompt
		{
			get
			{
				return this.saveFileDialog1.CreatePrompt;
			}
			set
			{
				this.saveFileDialog1.CreatePrompt = value;
			}
		}

		/// <summary>
		/// FileNames
		/// </summary>
		public string[] FileNames
		{
			// Read-only; holds the names chosen in the last dialog session.
			get
			{
				return saveFileDialog1.FileNames;
			}
		}

		/// <summary>
		/// OverwritePrompt
		/// </summary>
		public bool OverwritePrompt
		{
			get
			{
				return saveFileDialog1.OverwritePrompt;
			}
			set
			{
				this.saveFileDialog1.OverwritePrompt = value;
			}
		}
		#endregion         

		#region 构造函数
		/// <summary>
		/// Creates the inner dialog and turns on ValidateNames.
		/// </summary>
		public DwSaveFileDialog()
		{
			InitializeComponent();
			this.saveFileDialog1.ValidateNames = true;
		}

		/// <summary>
		/// Registers this component with the given container before creating the inner dialog;
		/// unlike the parameterless constructor it does not set ValidateNames.
		/// </summary>
		public DwSaveFileDialog(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		#endregion

		#region 方法
		/// <summary>
		/// Shows the dialog modally and returns its result; FileName and FileNames hold the
		/// selection afterwards.
		/// </summary>
		public System.Windows.Forms.DialogResult ShowDialog()
		{
			DialogResult dr = this.saveFileDialog1.ShowDialog();
			return dr;
		}

		#endregion
	}
}
