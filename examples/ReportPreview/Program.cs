using System;
using System.Windows.Forms;
using Helper;

namespace ReportPreview
{
    internal static class Program
    {
        /// <summary>
        /// Opens the report preview with a Close button wired to ButtonClose_Click.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            var preview = new FormReportPreview();
            var close = new Button { Text = "Close", Dock = DockStyle.Top };
            close.Click += preview.ButtonClose_Click;
            preview.Controls.Add(close);
            Application.Run(preview);
        }
    }
}
