using System.Drawing;
using System.Windows.Forms;
using midaTra.Plugins.AntiPaper.Properties;

namespace midaTra.Plugins.AntiPaper
{
	/// <summary>
	/// The wait screen that frmScan shows over itself while the plugin works
	/// </summary>
	public class frmLoading : Form
	{
		private PictureBox pbLoading;
		private Label lblCaption;

		/// <summary>
		/// This method initializes the wait screen with the caption to be shown
		/// </summary>
		/// <param name="caption">The caption to be shown under the loading image</param>
		public frmLoading(string caption)
		{
			this.pbLoading = new PictureBox();
			this.lblCaption = new Label();
			this.SuspendLayout();
			// 
			// pbLoading
			// 
			this.pbLoading.Image = Resources.loading;
			this.pbLoading.Location = new Point(134, 12);
			this.pbLoading.Name = "pbLoading";
			this.pbLoading.Size = new Size(32, 32);
			this.pbLoading.SizeMode = PictureBoxSizeMode.CenterImage;
			// 
			// lblCaption
			// 
			this.lblCaption.Location = new Point(12, 52);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new Size(276, 20);
			this.lblCaption.Text = caption;
			this.lblCaption.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// frmLoading
			// 
			this.ClientSize = new Size(300, 84);
			this.Controls.Add(this.pbLoading);
			this.Controls.Add(this.lblCaption);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "frmLoading";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
