namespace Helper
{
    partial class FormReportPreview
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportPreview));
            this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
            this.CrystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // ImageList1
            // 
            this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList1.Images.SetKeyName(0, "check.png");
            this.ImageList1.Images.SetKeyName(1, "Crystal_button_cancel.png");
            this.ImageList1.Images.SetKeyName(2, "stock_save.png");
            this.ImageList1.Images.SetKeyName(3, "icon_key.gif");
            this.ImageList1.Images.SetKeyName(4, "user-male-add.png");
            this.ImageList1.Images.SetKeyName(5, "user-male-edit.png");
            this.ImageList1.Images.SetKeyName(6, "eraser.png");
            this.ImageList1.Images.SetKeyName(7, "document-print.png");
            this.ImageList1.Images.SetKeyName(8, "Preview.png");
            // 
            // CrystalReportViewer1
            // 
            this.CrystalReportViewer1.ActiveViewIndex = -1;
            this.CrystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CrystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.CrystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CrystalReportViewer1.Font = new System.Drawing.Font("Browallia New", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.CrystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.CrystalReportViewer1.Name = "CrystalReportViewer1";
            this.CrystalReportViewer1.SelectionFormula = "";
            this.CrystalReportViewer1.Size = new System.Drawing.Size(838, 273);
            this.CrystalReportViewer1.TabIndex = 18;
            this.CrystalReportViewer1.ViewTimeSelectionFormula = "";
            // 
            // FormReportPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(838, 273);
            this.Controls.Add(this.CrystalReportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormReportPreview";
            this.Text = "ตัวอย่างก่อนพิมพ์";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.ImageList ImageList1;
        public CrystalDecisions.Windows.Forms.CrystalReportViewer CrystalReportViewer1;
    }
}
