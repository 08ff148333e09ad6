namespace Helper
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// The helper report.
    /// </summary>
    public static class HelperReport
    {
        /// <summary>
        /// The get data table temp print.
        /// </summary>
        /// <param name="tableName">
        /// The table name.
        /// </param>
        /// <param name="totalColumn">
        /// The total column.
        /// </param>
        /// <returns>
        /// The <see cref="DataTable"/>.
        /// </returns>
        public static DataTable GetDataTableTempPrint(
            string tableName = "", 
            int totalColumn = 9)
        {
            var dt = new DataTable();
            for (var i = 1; i <= totalColumn; i++)
            {
                dt.Columns.Add("DataColumn" + i);
            }

            if (!HelperConversion.IsNothing(tableName))
            {
                dt.TableName = tableName;
            }

            return dt;
        }

        /// <summary>
        /// The generate data table for report.
        /// </summary>
        /// <param name="totalColumn">
        /// The total column.
        /// </param>
        /// <returns>
        /// The <see cref="DataTable"/>.
        /// </returns>
        public static DataTable GenerateDataTableForReport(int totalColumn)
        {
            var dt = new DataTable();
            for (var i = 1; i <= totalColumn; i++)
            {
                dt.Columns.Add("DataColumn" + i);
            }

            return dt;
        }

        /// <summary>
        /// Lays the grades out two per printed row: rows fill columns 0-4 of a left block, then the
        /// next block fills columns 5-8 of the same rows. Each block is totalRow rows tall; the
        /// result keeps the source schema. The rows are read from a copy, so the source table is left
        /// as it was.
        /// </summary>
        public static DataTable AsTwoColumnGrade(this DataTable g, int totalRow)
        {
            var d = g.Clone();
            // z is true while filling the left block; q is the first row of the current block and
            // j the offset inside it.
            var z = true;
            var q = 0;
            var j = 0;
            foreach (var i in g.Copy().Rows.OfType<DataRow>())
                {
                // Subject text in column 2 is wrapped at 220 so one grade may take several rows,
                // e.g. three pieces use rows j, j+1 and j+2.
                var l = HelperConversion.SplitWordWrapText(i[2].ToString(), 220);

                // Check ก่อนว่าข้อมูลแถวนี้ มีมากกว่า totalRow ถ้าเกินให้ วน loop เพื่อ เติมแถวว่าง
                if (l.Count + j > totalRow)
                {
                    // Pads the left block to totalRow blank rows so the right block has rows to
                    // write into.
                    if (z)
                    {
                        for (var k = j; k < totalRow; k++)
                        {
                            var nr = d.NewRow();
                            d.Rows.Add(nr);
                        }
                    }

                    // q only advances after a right block ends, because the left and right blocks
                    // share the same rows.
                    q += z ? 0 : totalRow; // บวก Q เพราะจบการทำงาน 1 ชุด เริ่มใหม่ที่ แถว ถัดไป
                    j = 0; // รีแถวลง
                    z = !z; // เปลี่ยนชุด
                }


                if (z)
                {
                    // Clears column 5 so the copied row starts with an empty right block.
                    i[5] = "";
                    i[2] = l.Count == 0 ? "" : l[0];
                    d.ImportRow(i);
                    if (l.Count > 1)
                    {
                        for (var x = 1; x < l.Count; x++)
                        {
                            var dr = d.NewRow();
                            dr[2] = l[x];
                            d.Rows.Add(dr);
                            j++;
                        }
                    }
                }
                else
                {
                    // The right block writes into rows the left block already made; d.Rows[q + j]
                    // must exist or an index error is thrown.
                    i[2] = l.Count == 0 ? "" : l[0];
                    d.Rows[q + j][5] = i[1].ToString();
                    d.Rows[q + j][6] = i[2].ToString();
                    d.Rows[q + j][7] = i[3].ToString();
                    d.Rows[q + j][8] = i[4].ToString();
                    if (l.Count > 1)
                    {
                        for (var w = 1; w < l.Count; w++)
                        {
                            j++;
                            d.Rows[q + j][6] = l[w];
                        }
                    }
                }

                // A full block flips sides the same way as an overflow, but without padding.
                j++;
                if (j == totalRow)
                {
                    q += z ? 0 : totalRow;
                    j = 0;
                    z = !z;
                }
            }

            return d;
        }

        public static DataTable AsDataTable<T>(this IList<T> data)
        {
            // Columns follow the property order given by TypeDescriptor, one per public property
            // of T; a nullable property gets its underlying type, and null becomes DBNull.
            var props = TypeDescriptor.GetProperties(typeof(T));
            var table = new DataTable();
            for (var i = 0; i < props.Count; i++)
            {
                var prop = props[i];
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }

            // One buffer is reused; Rows.Add copies the values into the new row, so later items
            // don't overwrite earlier ones.
            var values = new object[props.Count];
            foreach (T item in data)
            {
                for (var i = 0; i < values.Length; i++)
                {
                    values[i] = props[i].GetValue(item);
                }

                table.Rows.Add(values);
            }

            return table;
        }
    }
}
