/*
 * Shows a maximized window filled by a report viewer; ButtonClose_Click closes the window.
 */
using System;
using System.Windows.Forms;

namespace Helper
{
    public partial class  FormReportPreview : Form
    {
        public FormReportPreview()
        {
            InitializeComponent();
        }

        public void ButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
