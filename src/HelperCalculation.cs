/*
 * Static helpers that run UI work on a control's thread, compute a sample standard deviation and
 * build random strings of uppercase letters and digits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Helper
{
    public static class HelperCalculation
    {
        /// <summary>
        /// From another thread, Invoke blocks until the handler has run on the control's thread;
        /// otherwise the handler runs directly.
        /// </summary>
        public static void SafeInvoke(this Control control, Action handler)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(handler);
            }
            else
            {
                handler();
            }
        }

        public static double StdDev(IEnumerable<double> values)
        {
            double ret = 0;
            var enumerable = values as IList<double> ?? values.ToList();
            // Divides by count minus one. For example, {2, 4} has mean 3 and squared sum 2, giving
            // sqrt(2/1) ≈ 1.414. A single value gives 0/0, which is NaN, and an empty input
            // returns 0.
            if (enumerable.Any())
            {
                //Compute the Average      
                double avg = enumerable.Average();
                //Perform the Sum of (value-avg)^2      
                double sum = enumerable.Sum(d => Math.Pow(d - avg, 2));
                //Put it all together      
                ret = Math.Sqrt(sum / (enumerable.Count() - 1));
            }
            return ret;
        }

        public static string CreatePassword(int length)
        {
            const string valid = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890";
            StringBuilder res = new StringBuilder();
            using (var rnd = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                // Each character takes four fresh random bytes, read as an unsigned integer modulo
                // 36. A zero or negative length returns an empty string.
                while (0 < length--)
                {
                    rnd.GetBytes(buffer);
                    res.Append(valid[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)valid.Length)]);
                }
            }
            return res.ToString();
        }
    }
}
