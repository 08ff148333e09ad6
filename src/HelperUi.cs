namespace Helper
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// The helper ui.
    /// </summary>
    public static class HelperUi
    {
        public static void ToTrim(this System.Web.UI.WebControls.TextBox textBox)
        {
            textBox.Text = textBox.Text.Trim();
        }

        /// <summary>
        /// Busy-waits on the clock for x seconds and holds the calling thread; zero or negative
        /// returns at once.
        /// </summary>
        public static void WaitSecond(int x)
        {
            var t1 = DateTime.Now;
            var t2 = DateTime.Now.AddSeconds(x);
            while (t1 < t2)
            {
                t1 = DateTime.Now;
            }
        }

        /// <summary>
        /// The is empty.
        /// </summary>
        /// <param name="tx">
        /// The tx.
        /// </param>
        /// <param name="alert">
        /// The alert.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsEmpty(this TextBox tx, string alert)
        {
            // Whitespace-only text counts as empty; on empty the alert is shown and focus moves
            // back to the box.
            if (HelperConversion.IsNothing(tx.Text.Trim()))
            {
                MessageBox.Show(@"กรุณากรอก " + alert);
                tx.Focus();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The set warning.
        /// </summary>
        /// <param name="label">
        /// The label.
        /// </param>
        /// <param name="alert">
        /// The alert.
        /// </param>
        public static void SetAlert(this System.Web.UI.WebControls.Label label, string alert)
        {
            label.Text = alert;
            label.Visible = true;
        }

        public static string GetProductVersion(this Assembly assembly)
        {
            // A null assembly falls back to the one holding this helper, not the caller's.
            return (assembly ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
        }
    }
}
