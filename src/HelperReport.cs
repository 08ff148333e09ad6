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
            var result = g.Clone();
            // blockStart is the first row of the current block and offset the row inside it.
            var isLeftBlock = true;
            var blockStart = 0;
            var offset = 0;
            foreach (var row in g.Copy().Rows.OfType<DataRow>())
            {
                // Subject text in column 2 is wrapped at 220 so one grade may take several rows,
                // e.g. three pieces use rows offset, offset+1 and offset+2.
                var lines = HelperConversion.SplitWordWrapText(row[2].ToString(), 220);

                // Check ก่อนว่าข้อมูลแถวนี้ มีมากกว่า totalRow ถ้าเกินให้ วน loop เพื่อ เติมแถวว่าง
                if (lines.Count + offset > totalRow)
                {
                    // Pads the left block to totalRow blank rows so the right block has rows to
                    // write into.
                    if (isLeftBlock)
                    {
                        for (var k = offset; k < totalRow; k++)
                        {
                            var nr = result.NewRow();
                            result.Rows.Add(nr);
                        }
                    }

                    // blockStart only advances after a right block ends, because the left and right
                    // blocks share the same rows.
                    blockStart += isLeftBlock ? 0 : totalRow; // บวก blockStart เพราะจบการทำงาน 1 ชุด เริ่มใหม่ที่ แถว ถัดไป
                    offset = 0; // รีแถวลง
                    isLeftBlock = !isLeftBlock; // เปลี่ยนชุด
                }


                if (isLeftBlock)
                {
                    // Clears column 5 so the copied row starts with an empty right block.
                    row[5] = "";
                    row[2] = lines.Count == 0 ? "" : lines[0];
                    result.ImportRow(row);
                    if (lines.Count > 1)
                    {
                        for (var x = 1; x < lines.Count; x++)
                        {
                            var dr = result.NewRow();
                            dr[2] = lines[x];
                            result.Rows.Add(dr);
                            offset++;
                        }
                    }
                }
                else
                {
                    // The right block writes into rows the left block already made;
                    // result.Rows[blockStart + offset] must exist or an index error is thrown.
                    row[2] = lines.Count == 0 ? "" : lines[0];
                    result.Rows[blockStart + offset][5] = row[1].ToString();
                    result.Rows[blockStart + offset][6] = row[2].ToString();
                    result.Rows[blockStart + offset][7] = row[3].ToString();
                    result.Rows[blockStart + offset][8] = row[4].ToString();
                    if (lines.Count > 1)
                    {
                        for (var w = 1; w < lines.Count; w++)
                        {
                            offset++;
                            result.Rows[blockStart + offset][6] = lines[w];
                        }
                    }
                }

                // A full block flips sides the same way as an overflow, but without padding.
                offset++;
                if (offset == totalRow)
                {
                    blockStart += isLeftBlock ? 0 : totalRow;
                    offset = 0;
                    isLeftBlock = !isLeftBlock;
                }
            }

            return result;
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
