using System.Drawing;
using System.Windows.Forms;

namespace VScanAppl 
{
	/// <summary>
	/// Summary description for DataPreviewDialog.
	/// </summary>
	public class DataPreviewDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid m_DataGrid;

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataPreviewDialog));
			this.m_DataGrid = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.m_DataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// m_DataGrid
			// 
			this.m_DataGrid.CaptionVisible = false;
			this.m_DataGrid.DataMember = "";
			this.m_DataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_DataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.m_DataGrid.Location = new System.Drawing.Point(0, 0);
			this.m_DataGrid.Name = "m_DataGrid";
			this.m_DataGrid.ReadOnly = true;
			this.m_DataGrid.RowHeadersVisible = false;
			this.m_DataGrid.Size = new System.Drawing.Size(648, 310);
			this.m_DataGrid.TabIndex = 0;
			// 
			// DataPreviewDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(648, 310);
			this.Controls.Add(this.m_DataGrid);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DataPreviewDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Data loaded";
			((System.ComponentModel.ISupportInitialize)(this.m_DataGrid)).EndInit();
			this.ResumeLayout(false);

		}

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DataPreviewDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		#endregion

		/// <summary>
		/// Shows the table: its column names and its values as VScanTable gives them.
		/// </summary>
		public VScanComm.Database.VScanTable Table
		{
			set
			{
				System.Data.DataTable data = new System.Data.DataTable(value.Template.Name);
				for (int col = 0; col < value.Template.Count; col++)
				{
					string name = value.Template.GetColumnName(col);
					data.Columns.Add(data.Columns.Contains(name) ? name + " (" + (col + 1) + ")" : name);
				}
				for (int rec = 0; rec < value.Count; rec++)
				{
					System.Data.DataRow row = data.NewRow();
					for (int col = 0; col < value.Template.Count; col++)
					{
						row[col] = value.GetFieldAsString(rec, col);
					}
					data.Rows.Add(row);
				}
				// A read-only preview takes no new row; so Mono's DataGrid does not edit a table with no rows when it gets the focus.
				data.DefaultView.AllowNew = false;
				m_DataGrid.DataSource = data;
			}
		}

	}
}
