/*
 * Drives the Windows Forms and Web Forms helpers on live controls: the blank-field alert,
 * cross-thread invocation, the delay helper, the version reader, and trimming and alert display on
 * web controls.
 */
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Helper.Tests
{
    public class FormHelperTests
    {
        [Fact]
        public void IsEmptyAlertsAndFocusesABlankTextBox()
        {
            using (var form = new Form())
            {
                var other = new TextBox();
                var box = new TextBox { Text = "  " };
                form.Controls.Add(other);
                form.Controls.Add(box);
                form.Show();
                // Focus starts on the other box, so the test can show that IsEmpty moves focus to
                // the blank one.
                other.Focus();

                // The alert is modal: a timer on this thread closes it once it is open.
                var alerted = false;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    // Any open form other than the test form is taken to be the alert; until it
                    // appears, the tick does nothing and the timer tries again.
                    var message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (message == null) return;
                    alerted = true;
                    message.Close();
                };
                timer.Start();
                // IsEmpty returns only after the alert is closed, and it counts whitespace-only
                // text as empty.
                Assert.True(box.IsEmpty("ชื่อ"));
                timer.Stop();
                Assert.True(alerted);
                Assert.True(box.Focused);

                box.Text = " a ";
                Assert.False(box.IsEmpty("ชื่อ"));
            }
        }

        [Fact]
        public void SafeInvokeRunsTheHandlerOnTheControlsThread()
        {
            using (var form = new Form())
            {
                form.Show();
                var ui = Thread.CurrentThread.ManagedThreadId;
                int ran = 0;
                // When called on the form's own thread, the handler runs on that thread.
                form.SafeInvoke(() => ran = Thread.CurrentThread.ManagedThreadId);
                Assert.Equal(ui, ran);

                ran = 0;
                // When called from a worker thread, the handler must still run on the form's
                // thread.
                var worker = new Thread(() => form.SafeInvoke(() => ran = Thread.CurrentThread.ManagedThreadId));
                worker.Start();
                // Joining with a 10 ms timeout lets this thread keep pumping messages, so a call
                // posted to it can run while the worker is still alive.
                while (!worker.Join(10))
                {
                    Application.DoEvents();
                }
                Assert.Equal(ui, ran);
            }
        }

        [Fact]
        public void WaitSecondHoldsForTheSecondsAsked()
        {
            var watch = Stopwatch.StartNew();
            HelperUi.WaitSecond(1);
            // The upper bound leaves room for timer and scheduling delay.
            Assert.InRange(watch.ElapsedMilliseconds, 990, 3000);
            watch.Restart();
            HelperUi.WaitSecond(0);
            Assert.InRange(watch.ElapsedMilliseconds, 0, 100);
        }

        [Fact]
        public void GetProductVersionGivesTheAssemblysVersion()
        {
            var tests = Assembly.GetExecutingAssembly();
            Assert.Equal(tests.GetName().Version.ToString(), tests.GetProductVersion());
            // A null assembly falls back to the assembly that holds HelperUi.
            Assert.Equal(typeof(HelperUi).Assembly.GetName().Version.ToString(), ((Assembly)null).GetProductVersion());
        }

        [Fact]
        public void WebTextBoxIsTrimmedAndLabelShowsTheAlert()
        {
            var box = new System.Web.UI.WebControls.TextBox { Text = "  ชื่อ  " };
            box.ToTrim();
            Assert.Equal("ชื่อ", box.Text);

            var label = new System.Web.UI.WebControls.Label { Visible = false };
            label.SetAlert("กรุณากรอก ชื่อ");
            Assert.Equal("กรุณากรอก ชื่อ", label.Text);
            Assert.True(label.Visible);
        }
    }
}
