/*
 * Builds the report preview form and checks that its title, icon, image list and viewer come from
 * its designer and resources. It then checks that a button wired to ButtonClose_Click closes the
 * form.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Windows Forms controls are made on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Helper.Tests
{
    public class ReportPreviewTests
    {
        [Fact]
        public void PreviewBuildsFromItsResourcesAndClosesOnAClickWiredToButtonClose()
        {
            var form = new FormReportPreview();
            Assert.Equal("ตัวอย่างก่อนพิมพ์", form.Text);
            Assert.Equal(16, form.Icon.Width);
            Assert.Equal(
                new[] { "check.png", "Crystal_button_cancel.png", "stock_save.png", "icon_key.gif", "user-male-add.png", "user-male-edit.png", "eraser.png", "document-print.png", "Preview.png" },
                form.ImageList1.Images.Keys.Cast<string>());
            Assert.Equal(9, form.ImageList1.Images.Cast<System.Drawing.Image>().Count());
            // The viewer is the form's first control and fills the form.
            Assert.Same(form.CrystalReportViewer1, form.Controls[0]);
            Assert.Equal(DockStyle.Fill, form.CrystalReportViewer1.Dock);

            var close = new Button();
            close.Click += form.ButtonClose_Click;
            form.Controls.Add(close);
            form.Show();
            Assert.True(form.Visible);
            // Closing a shown modeless form disposes it, so IsDisposed shows that the handler
            // closed the form.
            close.PerformClick();
            Assert.True(form.IsDisposed);
        }
    }
}
