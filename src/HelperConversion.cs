/*
 * Extension helpers that convert values between text, dates, numbers, DataTables, typed model
 * lists, gzip files and Base64, plus an Excel export. AsCsv writes a table as text whose first two
 * rows hold column names and column type names, and AsCsvToDataTable parses text in that
 * two-header layout, calling the date parsers and numeric converters further down for each cell.
 * AsModel first passes the table through AsDataTableInt16 to retype its columns, then copies cells
 * into same-named fields and properties of T. The Data* helpers read single values from a table's
 * first row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Helper
{
    public static class HelperConversion
    {
        /// <summary>
        /// Null maps to DateTime.MinValue.
        /// </summary>
        public static DateTime AsDateTime(this DateTime? dateTime)
        {
            return dateTime == null ? DateTime.MinValue : Convert.ToDateTime(dateTime);
        }

        /// <summary>
        /// These are writable and shared. Changing them alters every later AsCsv output, and
        /// ColSeparator also changes how AsCsvToDataTable splits the two header rows.
        /// </summary>
        public static char ColSeparator = '|';
        public static char RowSeparator = '\b';

        /// <summary>
        /// Writes a gzip copy beside the file, named by appending .gz, and replaces any file of
        /// that name; the source file is kept.
        /// </summary>
        public static void Compress(this string filePath)
        {
            FileInfo fi = new FileInfo(filePath);
            using (FileStream inFile = fi.OpenRead())
            {
                // Hidden files and files already ending in .gz produce no output. The source is
                // opened before this check, so a missing path throws even then.
                if ((File.GetAttributes(fi.FullName) & FileAttributes.Hidden) != FileAttributes.Hidden & fi.Extension != ".gz")
                {
                    using (FileStream outFile = File.Create(fi.FullName + ".gz"))
                    {
                        // outFile stays open so its length can be read once the gzip stream has
                        // written its last block on closing.
                        using (GZipStream Compress = new GZipStream(outFile,CompressionMode.Compress, true))
                        {
                            inFile.CopyTo(Compress);
                        }
                        Console.WriteLine("Compressed {0} from {1} to {2} bytes.", fi.Name, fi.Length.ToString(), outFile.Length.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Restores the file to its path minus the last extension, e.g. data.csv.gz becomes
        /// data.csv, and overwrites any file there; the extension is not checked to be .gz.
        /// </summary>
        public static void Decompress(this string filePath)
        {
            FileInfo fi = new FileInfo(filePath);
            using (FileStream inFile = fi.OpenRead())
            {
                string curFile = fi.FullName;
                string origName = curFile.Remove(curFile.Length - fi.Extension.Length);
                using (FileStream outFile = File.Create(origName))
                {
                    using (GZipStream Decompress = new GZipStream(inFile,CompressionMode.Decompress))
                    {
                        Decompress.CopyTo(outFile);
                        Console.WriteLine("Decompressed: {0}", fi.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the names row, then the type-names row, then one row per DataRow. Every row after
        /// the first is preceded by RowSeparator, and cells are joined by ColSeparator. Columns Id
        /// (System.Int32) and Name (System.String) with one row 1, A give
        /// "Id|Name\bSystem.Int32|System.String\b1|A", where \b is the backspace character. Cell
        /// text is written as is, with no quoting.
        /// </summary>
        public static string AsCsv(this DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            IEnumerable<string> columnNames = dt.Columns.Cast<DataColumn>().Select(column => column.ColumnName);
            sb.Append(string.Join(ColSeparator.ToString(), columnNames));
            sb.Append(RowSeparator);

            IEnumerable<string> columnDataType = dt.Columns.Cast<DataColumn>().Select(column => column.DataType.FullName);
            sb.Append(string.Join(ColSeparator.ToString(), columnDataType));

            foreach (DataRow row in dt.Rows)
            {
                sb.Append(RowSeparator);
                for (int i = 0; i < row.ItemArray.Length; i++)
                {
                    if (i > 0) sb.Append(ColSeparator);
                    // A value whose runtime type name contains "Date", such as System.DateTime, is
                    // written as dd/MM/yyyy in the current culture, so the year follows that
                    // culture's calendar. DBNull has no "Date" in its type name and empty text, so
                    // it becomes an empty cell.
                    if (row.ItemArray[i].GetType().ToString().Contains("Date")) sb.Append(row.ItemArray[i].AsDate().ToString("dd/MM/yyyy")); else sb.Append(row.ItemArray[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns null for the error-message literal, for blank input or for "#". The bare row
        /// marker gives an empty table with no columns. Otherwise the first part names the columns,
        /// the second holds their type names, and each further part is one data row.
        /// </summary>
        public static DataTable AsCsvToDataTable(this string value)
        {
            DataTable dt = new DataTable();
            if (value == "{\"Message\":\"error\"}" || value.IsNothing()) return null;

            // All double quotes are removed first, so quoted text is parsed without its quotes.
            value = value.Replace("\"", "");
            value = value.Replace("\"\\\"", "").Replace("\\\"\"", "");
             
            if (value == "#")
            {
                return null; 
            }
            else if(value == "\\\\b")
            {
                return dt;
            }
            else if(value == "\\b")
            {
                return dt;
            }

            // Parts are split on the two-character text of a backslash followed by b. For example,
            // Id|Name\bSystem.Int32|System.String\b1|A, written with a real backslash, gives three
            // parts: names, types and one row.
            var dataArray = value.Split(new string[] { "\\b" }, StringSplitOptions.None);

            var columns = dataArray[0].Split(ColSeparator);
            // Text with fewer than two parts makes this index throw. Each type name must resolve
            // through Type.GetType, e.g. System.Int32.
            var columnsType = dataArray[1].Split(ColSeparator);
            for (int i = 0; i < columns.Length; i++)
            {
                dt.Columns.Add(new DataColumn { ColumnName = columns[i], DataType = Type.GetType(columnsType[i]) });
            }

            for (int i = 2; i < dataArray.Length; i++)
            {
                DataRow dr = dt.NewRow();
                // Cells are split on a literal '|' rather than on ColSeparator and are matched to
                // columns by position; a row with more cells than columns throws at
                // columnsType[j].
                var cells = dataArray[i].Split('|');
                for (int j = 0; j < cells.Length; j++)
                {
                    // Blank cells become 0 for numeric types and false for Boolean, while a blank
                    // DateTime cell is left as DBNull. Dates are read as dd/MM/yyyy with 543 taken
                    // from the year, so 15/03/2567 becomes 15 March 2024. Any unlisted type name
                    // stores the raw text.
                    switch (columnsType[j])
                    {
                        case "System.Decimal":
                            // Because cells[j] is a string, the string overload of AsDecimal is
                            // called, and it throws on unparseable text instead of returning 0.
                            dr[j] = cells[j].IsNothing() ? 0M : cells[j].AsDecimal(); break;
                        case "System.Double":
                            dr[j] = cells[j].IsNothing() ? 0M : cells[j].AsDecimal(); break;
                        case "System.Single":
                            dr[j] = cells[j].IsNothing() ? 0 : Convert.ToSingle(cells[j]); break;
                        case "System.DateTime":
                            if (cells[j].IsNothing() != true) dr[j] = cells[j].AsDateBE(); break;
                        case "System.Boolean":
                            dr[j] = cells[j].IsNothing() ? false : cells[j].AsBoolean(); break;
                        case "System.Int64":
                            dr[j] = cells[j].IsNothing() ? 0 : cells[j].AsInt64(); break;
                        case "System.Int32":
                            dr[j] = cells[j].IsNothing() ? 0 : cells[j].AsInt32(); break;
                        case "System.Int16":
                            dr[j] = cells[j].IsNothing() ? 0 : cells[j].AsInt16(); break;
                        case "System.Byte":
                            dr[j] = cells[j].IsNothing() ? 0 : Convert.ToByte(cells[j]); break;
                        default:
                            dr[j] = cells[j]; break;
                    }

                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Copies the rows into a new list, so later additions to or removals from the table don't
        /// change it.
        /// </summary>
        public static List<DataRow> DataRows(this DataTable dt)
        {
            return dt.Rows.OfType<DataRow>().ToList();
        }

        public static List<DataColumn> DataColumns(this DataTable dt)
        {
            return dt.Columns.OfType<DataColumn>().ToList();
        }

        /// <summary>
        /// แปลง DataTable ให้เป็น int16 มาก
        /// ref: http://social.msdn.microsoft.com/Forums/en-US/6f01ddf8-faa9-4d07-9ade-1f5ab59c1df2/change-column-datatype-in-datatable?forum=adodotnetdataset
        /// </summary>
        public static DataTable AsDataTableInt16(this DataTable dt)
        {
            // Builds a new table that copies only each column's name, caption, max length and
            // auto-increment flag. A column gets a type only when its type name contains "64"
            // (becoming Int64, so UInt64 also maps there) or "32" (becoming Int32). Every other
            // column keeps DataColumn's default type, String. ImportRow then converts each value
            // to its new column type, so DateTime, Decimal, Boolean and Int16 values arrive as
            // text. Keys, defaults and constraints are not carried over.
            DataTable dtNew = new DataTable();

            foreach (DataColumn dataColumn in dt.Columns.OfType<DataColumn>())
            {
                DataColumn dcNew = new DataColumn
                {
                    ColumnName = dataColumn.ColumnName,
                    Caption = dataColumn.Caption,
                    MaxLength = dataColumn.MaxLength,
                    AutoIncrement = dataColumn.AutoIncrement
                };

                if (dataColumn.DataType.ToString().Contains("64"))
                {
                    dcNew.DataType = typeof(Int64);
                }
                else if (dataColumn.DataType.ToString().Contains("32"))
                {
                    dcNew.DataType = typeof(Int32);
                }

                dtNew.Columns.Add(dcNew);
            }

            foreach (DataRow dr in dt.Rows.OfType<DataRow>())
            {
                dtNew.ImportRow(dr);
            }

            return dtNew;
        }

        public static DataTable AsDataTableInt16(this DataTable dt, int column)
        {
            // Clone copies the schema without rows. A column's DataType can change only while the
            // table holds no data, so rows are imported afterwards. On import, each value in the
            // chosen column is converted to Int16; non-numeric text or a value outside
            // -32768..32767 fails.
            var dtNew = dt.Clone(); //just clone structure
            dtNew.Columns[column].DataType = typeof(Int16);

            foreach (DataRow dataRow in dt.Rows.OfType<DataRow>())
            {
                dtNew.ImportRow(dataRow);
            }
            return dtNew;
        }

        /// <summary>
        /// ตัดคำเมื่อ WordWrap = true
        /// </summary>
        public static List<string> SplitWordWrapText(string text, int width)
        {
            // Uses an unshown TextBox to break text at a pixel width the way a word-wrapping box
            // would. Where each break falls depends on the TextBox's default font.
            TextBox textBox = new TextBox
            {
                // Make a TextBox of the desired width.
                Width = width,
                Text = text,
                Multiline = true,
                WordWrap = true
            };
            // Mono lays out no lines until the handle exists; making it does not show the box.
            textBox.CreateControl();

            // Lines are counted by their first characters, since Mono's GetLineFromCharIndex
            // counts from 1 while GetFirstCharIndexFromLine counts from 0 and gives -1 past the end.
            int num_lines = 1;
            while (textBox.GetFirstCharIndexFromLine(num_lines) >= 0) num_lines++;
            // Each line runs from its own first character up to the next line's first character,
            // so it keeps trailing spaces and line-break characters. The last line runs to the end
            // of the text.
            string[] lines = new string[num_lines];
            for (int i = 0; i < num_lines; i++)
            {
                // Get the first and last characters in this line.
                int first_ch = textBox.GetFirstCharIndexFromLine(i);
                int last_ch = (i < num_lines - 1) ?
                    textBox.GetFirstCharIndexFromLine(i + 1) :
                    textBox.Text.Length;

                // Get the line's text.
                lines[i] = textBox.Text.Substring(first_ch, last_ch - first_ch);
            }
            textBox.Dispose();
            // Empty and whitespace-only lines are dropped, so fewer strings can come back than
            // there are wrapped lines.
            return lines.Where(l => l.IsNothing() != true).ToList();
        }

        /// <summary>
        /// แปลง DataTable ให้เป็น List ของ Class (T)
        /// </summary>
        public static List<T> AsModel<T>(this DataTable dt)
        {
            // After this call, every column whose type is not a 32- or 64-bit one holds strings.
            // The conversions below therefore parse text: DateTime through AsDate with the current
            // culture, and Boolean only from "1" or "True".
            dt = AsDataTableInt16(dt);
            var columns = dt.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList();
            // Only public fields and properties are found, and each is matched to a column by
            // exact, case-sensitive name.
            FieldInfo[] fields = typeof(T).GetFields();
            // Each property is converted by the first substring of its type's full name that
            // matches, checked in the order DateTime, TimeSpan, Boolean, Byte, Int16, Int32,
            // Int64, Decimal, Double, Single, String. A nullable type matches as well, because its
            // full name contains the underlying type's name. A null cell gives the default for
            // value types and null otherwise, and any other type takes the raw cell value.
            PropertyInfo[] properties = typeof(T).GetProperties();

            var modelList = new List<T>();

            foreach (DataRow row in dt.Rows)
            {
                // The class containing the properties of interest is assumed to have a public parameterless constructor to make this call work.
                var t = Activator.CreateInstance<T>();
                //Set fields
                foreach (var fieldInfo in fields.Where(fieldInfo => columns.Contains(fieldInfo.Name)))
                {                   
                // Fields take the cell value without conversion, so each field's type must accept
                // the column's retyped value: string, Int32 or Int64. A null cell gives the type's
                // default, such as 0 for int and null for string.
                fieldInfo.SetValue(t, !row.IsNull(fieldInfo.Name) ? row[fieldInfo.Name] : fieldInfo.FieldType.IsValueType ? Activator.CreateInstance(fieldInfo.FieldType) : null);
                }

                //Set properties
                foreach (var propertyInfo in properties.Where(propertyInfo => columns.Contains(propertyInfo.Name)))
                {
                    // get the value from the data table cell, convert it to the property's Type and set it into the newly created instance
                     if (propertyInfo.PropertyType.FullName.Contains("DateTime"))
                    propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? row[propertyInfo.Name].AsDate() : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType): null, null);
                     else if (propertyInfo.PropertyType.FullName.Contains("TimeSpan"))
                         propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? row[propertyInfo.Name].AsTimeSpan() : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                     else if (propertyInfo.PropertyType.FullName.Contains("Boolean"))
                        propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? row[propertyInfo.Name].AsBoolean() : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                    else if (propertyInfo.PropertyType.FullName.Contains("Byte"))
                        propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? row[propertyInfo.Name].AsByte() : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                    else if (propertyInfo.PropertyType.FullName.Contains("Int16"))
                        propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? Convert.ToInt16(row[propertyInfo.Name]) : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                    else if (propertyInfo.PropertyType.FullName.Contains("Int32"))
                        propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? row[propertyInfo.Name].AsInt() : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                    else if (propertyInfo.PropertyType.FullName.Contains("Int64"))
                        propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? Convert.ToInt64(row[propertyInfo.Name]) : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                    else if (propertyInfo.PropertyType.FullName.Contains("Decimal"))
                        propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? Convert.ToDecimal(row[propertyInfo.Name]) : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                    else if (propertyInfo.PropertyType.FullName.Contains("Double"))
                        propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? Convert.ToDouble(row[propertyInfo.Name]) : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                    else if (propertyInfo.PropertyType.FullName.Contains("Single"))
                        propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? Convert.ToSingle(row[propertyInfo.Name]) : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                    else if (propertyInfo.PropertyType.FullName.Contains("String"))
                       propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? Convert.ToString(row[propertyInfo.Name]) : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                    else
                        propertyInfo.SetValue(t, !row.IsNull(propertyInfo.Name) ? row[propertyInfo.Name] : propertyInfo.PropertyType.IsValueType ? Activator.CreateInstance(propertyInfo.PropertyType) : null, null);
                }

                modelList.Add(t);
            }
            return modelList;
        }

        public static string AsString(this int myInt)
        {
            return myInt.ToString(CultureInfo.InvariantCulture);
        }

        public static string AsShortString(this string myStr)
        {
            // A string longer than 24 characters is cut to 24 and followed by "...", making 27
            // characters; a null string throws.
            return myStr.Length > 24 ? myStr.Substring(0, 24) + "..." : myStr;
        }

        /// <summary>
        /// แปลงภาคเรียน 2554 เป็น ปีการศกึษา 2555
        /// </summary>
        public static string AsSemester(this string myValue)
        {
            // The integer value gains 25000 and loses 5430, a net of 19570, so "1" gives "19571".
            // A null or empty string counts as 0 through AsInt and gives "19570".
            return ((myValue.AsInt() + 25000) - 5430).ToString();
        }

        public static string AsString(this Dictionary<string, string> result)
        {
            StringBuilder dict = new StringBuilder();
            foreach (var row in result)
            {
                // Writes one "key,value" line per entry in the dictionary's enumeration order,
                // each ending with Environment.NewLine.
                dict.Append(row.Key + "," + row.Value + Environment.NewLine);
            }
            return dict.ToString();
        }

        public static string AsString(this decimal myDecimal)
        {
            return myDecimal.ToString(CultureInfo.InvariantCulture);
        }

        public static string AsShortDateEnglish(this DateTime myval)
        {
            // The en-US culture fixes the Gregorian calendar and '/' as the separator, whatever
            // the current culture is.
            return myval.ToString("dd/MM/yyyy", new CultureInfo("en-US"));
        }

        public static string AsSqlDate(this DateTime myval)
        {
            // Puts the four-digit year first, e.g. 2024-03-15, whatever the current culture is.
            return myval.ToString("yyyy-MM-dd", new CultureInfo("en-US"));
        }

        public static string AsShortDateTimeEnglish(this DateTime myval)
        {
            return myval.ToString("dd/MM/yyyy HH:mm:ss", new CultureInfo("en-US"));
        }

        /// <summary>
        /// The th-TH culture uses the Thai Buddhist calendar, so the year is 543 more than in the
        /// en-US versions: 2024 prints as 2567.
        /// </summary>
        public static string AsShortDateThai(this DateTime myval)
        {
            return myval.ToString("dd/MM/yyyy", new CultureInfo("th-TH"));
        }

        public static string AsShortDateTimeThai(this DateTime myval)
        {
            return myval.ToString("dd/MM/yyyy HH:mm:ss",new CultureInfo("th-TH"));
        }

        public static string AsLongDateEnglish(this DateTime myval)
        {
            return myval.ToString("MMMM d, yyyy", new CultureInfo("en-US"));
        }

        public static string AsLongDateThai(this DateTime myval)
        {
            // The month name and the year come from the th-TH culture and its calendar.
            return myval.ToString("d MMMM พ.ศ. yyyy", new CultureInfo("th-TH"));
        }

        /// <summary>
        /// Reads day/month/year without changing the year, and ignores anything after the first
        /// space: "15/03/2024 10:00" gives 15 March 2024. Blank input gives DateTime.MinValue, and
        /// text with fewer than three '/' parts throws.
        /// </summary>
        public static DateTime AsDateBC(this string myVal)
        {
            if (myVal.IsNothing()) return DateTime.MinValue;
            if (myVal.Contains(" ")) myVal = myVal.Split(' ')[0];
            var dateParts = myVal.Split('/');

            return new DateTime(year: dateParts[2].AsInt32(), month: dateParts[1].AsInt32(), day: dateParts[0].AsInt32()); // Sql เป็น dd/MM/yyyy
        }

        /// <summary>
        /// Like AsDateBC, but the month comes first: "03/15/2024" gives 15 March 2024.
        /// </summary>
        public static DateTime AsDateSql(this string myVal)
        {
            if (myVal.IsNothing()) return DateTime.MinValue;
            if (myVal.Contains(" ")) myVal = myVal.Split(' ')[0];
            var dateParts = myVal.Split('/');
            return new DateTime(year: dateParts[2].AsInt32(), month: dateParts[0].AsInt32(), day: dateParts[1].AsInt32()); // Sql เป็น MM/dd/yyyy
        }

        /// <summary>
        /// The year is the first four characters of the third part minus 543, so "15/03/2567 08:00"
        /// gives 15 March 2024; a third part shorter than four characters throws.
        /// </summary>
        public static DateTime AsDateAD(this string myVal)
        {
            if (myVal.IsNothing()) return DateTime.MinValue;
            if (myVal.Contains(" ")) myVal = myVal.Split(' ')[0];
            var dateParts = myVal.Split('/');
            return new DateTime(year: dateParts[2].Substring(0, 4).AsInt32() - 543, month: dateParts[1].AsInt32(), day: dateParts[0].AsInt32());
        }

        /// <summary>
        /// The object's own ToString text is parsed, and a null object throws.
        /// </summary>
        public static DateTime AsDateAD(this object inputVal)
        {
            return inputVal.ToString().AsDateAD();
        }

        /// <summary>
        /// Parses exactly as AsDateAD(string); AsCsvToDataTable uses this overload for DateTime
        /// cells.
        /// </summary>
        public static DateTime AsDateBE(this string myVal)
        {
            if (myVal.IsNothing()) return DateTime.MinValue;
            if (myVal.Contains(" ")) myVal = myVal.Split(' ')[0];
            var dateParts = myVal.Split('/');
            return new DateTime(year: dateParts[2].Substring(0, 4).AsInt32() - 543, month: dateParts[1].AsInt32(), day: dateParts[0].AsInt32());
        }

        public static DateTime AsDateBE(this object inputVal)
        {
            return inputVal.ToString().AsDateBE();
        }

        /// <summary>
        /// Null gives DateTime.MinValue; anything else goes through Convert.ToDateTime, so strings
        /// are parsed with the current culture.
        /// </summary>
        public static DateTime AsDate(this object myVal)
        {
            if (myVal == null) return DateTime.MinValue;
            return Convert.ToDateTime(myVal);
        }

        /// <summary>
        /// บีบอัดข้อมูล
        /// </summary>
        public static string CompressString(this string text)
        {
            // The result is Base64 of a 4-byte prefix, holding the UTF-8 byte count in the
            // machine's byte order, followed by the gzip data. DecompressString reads that prefix
            // to size its buffer.
            byte[] buffer = Encoding.UTF8.GetBytes(text);
            var memoryStream = new MemoryStream();
            // The memory stream is left open because disposing the gzip stream writes its final
            // block, and the compressed bytes are read from the memory stream afterwards.
            using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
            {
                gZipStream.Write(buffer, 0, buffer.Length);
            }

            memoryStream.Position = 0;

            var compressedData = new byte[memoryStream.Length];
            memoryStream.Read(compressedData, 0, compressedData.Length);

            var gZipBuffer = new byte[compressedData.Length + 4];
            Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gZipBuffer, 0, 4);
            return Convert.ToBase64String(gZipBuffer);
        }

        /// <summary>
        /// ขยาย ข้อมูล
        /// </summary>
        public static string DecompressString(this string compressedText)
        {
            // Expects CompressString's layout. The first four bytes give the decompressed length,
            // and the rest is gzip data that is copied into a fresh stream and rewound before
            // reading.
            byte[] gZipBuffer = Convert.FromBase64String(compressedText);
            using (var memoryStream = new MemoryStream())
            {
                int dataLength = BitConverter.ToInt32(gZipBuffer, 0);
                memoryStream.Write(gZipBuffer, 4, gZipBuffer.Length - 4);

                var buffer = new byte[dataLength];

                memoryStream.Position = 0;
                using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                {
                    // Read may return fewer bytes than asked, so it is called until the buffer is
                    // full.
                    int read = 0, count;
                    while (read < buffer.Length && (count = gZipStream.Read(buffer, read, buffer.Length - read)) > 0) read += count;
                }

                // The whole buffer is decoded, so if the gzip data yields fewer bytes than the
                // prefix gives, the unfilled tail decodes as NUL characters.
                return Encoding.UTF8.GetString(buffer);
            }
        }

        /// <summary>
        /// เข้ารหัส BASE 64
        /// </summary>
        public static string Base64Encode(this string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// ถอดรหัส BASE 64
        /// </summary>
        public static string Base64Decode(this string base64EncodedData)
        {
            // Text that is not valid Base64 throws FormatException.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// พลิกตัวอักษร แล้วเข้ารหัส BASE 64
        /// </summary>
        public static string AsStringEncoding(this string plainText)
        {
            // Reverses the UTF-16 characters and then Base64-encodes them, so "ab" is encoded as
            // "ba"; AsStringDecoding undoes the two steps in the opposite order.
            return new string(plainText.Reverse().ToArray()).Base64Encode();
        }

        /// <summary>
        /// ถอดรหัส BASE 64 แล้วพลิกตัวอักษร
        /// </summary>
        public static string AsStringDecoding(this string stringEncoded)
        {
            return new string(Base64Decode(stringEncoded).Reverse().ToArray());
        }

        public static TimeSpan AsTimeSpan(this object myVal)
        {
            // Null gives TimeSpan.MinValue, but text that does not parse gives TimeSpan.Zero
            // because TryParse sets its result to zero on failure; "01:30:00" gives 1 hour 30
            // minutes.
            if (myVal == null) return TimeSpan.MinValue;
            TimeSpan timeValue = new TimeSpan();
            TimeSpan.TryParse(myVal.ToString(), out timeValue);
            return timeValue;
        }

        public static int AsInt32(this string myVal)
        {
            return Convert.ToInt32(myVal);
        }

        public static int AsInt16(this string myVal)
        {
            // Parses through Int16, so values outside -32768..32767 throw OverflowException even
            // though an int is returned.
            return Convert.ToInt16(myVal);
        }

        public static long AsInt64(this string myVal)
        {
            return Convert.ToInt64(myVal);
        }

        public static decimal AsDecimal(this object myVal)
        {
            try
            {
                // Any conversion failure, such as unparseable text or DBNull, returns 0. Only
                // object-typed arguments reach this overload, because string arguments bind to
                // AsDecimal(string).
                return Convert.ToDecimal(myVal);
            }
            catch (Exception)
            {
                return 0.00M;
            }
        }

        public static double AsDouble(this object myVal)
        {
            try
            {
                // A failed conversion gives 0 instead of an exception.
                return Convert.ToDouble(myVal);
            }
            catch (Exception)
            {
                return 0.00;
            }
        }

        public static int AsInt(this bool myVal)
        {
            return myVal ? 1 : 0;
        }

        public static int AsInt(this object myVal)
        {
            // Null, DBNull and the empty string give 0, but whitespace-only text still reaches
            // Convert and throws.
            if (myVal == null || myVal is DBNull) return 0;
            if (myVal.ToString() == "") return 0;
            return Convert.ToInt32(myVal);
        }

        public static byte AsByte(this object myVal)
        {
            // Only DBNull is handled specially; any other value must convert into 0..255 or
            // Convert throws.
            if (myVal is DBNull) return 0;
            else return Convert.ToByte(myVal);
        }

        public static bool AsBoolean(this string myVal)
        {
            // The match is exact and case-sensitive: "1" and "True" give true, while "true", "yes"
            // and null give false.
            return myVal == "1" || myVal == "True";
        }

        public static bool AsBoolean(this object myVal)
        {
            // Applies the same rule to the object's ToString text; a null object throws.
            return  myVal.ToString() == "1" || myVal.ToString() == "True";
        }

        public static decimal AsDecimal(this string myVal)
        {
            // Unlike AsDecimal(object), this overload throws on text that does not parse.
            return Convert.ToDecimal(myVal);
        }

        public static decimal AsFloor2Decimal(this decimal myVal)
        {
            // Rounds toward negative infinity at two decimals: 1.239 gives 1.23, and -1.231 gives
            // -1.24.
            return Math.Floor(myVal*100)/100;
        }

        public static bool IsNothing(this string myVal)
        {
            // Whitespace-only text counts as nothing.
            return myVal == null || string.IsNullOrEmpty(myVal.Trim());
        }

        public static bool IsNothing(this string[] myVal)
        {
            return myVal == null || myVal.Length == 0;
        }

        public static bool IsNothing(this DataTable myVal)
        {
            // A table that has columns but no rows counts as nothing.
            return myVal == null || myVal.Rows.Count == 0;
        }

        public static string AsDecimalTwoDigit(this decimal myVal)
        {
            // N2 uses the current culture's separators, so 1234.5 gives "1,234.50" under en-US.
            return string.Format("{0:N2}", myVal);
        }

        /// <summary>
        /// Like the other Data* helpers, this reads the first row only, and a table with no rows
        /// throws.
        /// </summary>
        public static decimal DataDecimal(this DataTable dt, string field)
        {
            return dt.Rows[0][field].AsDecimal();
        }

        public static int DataInt(this DataTable dt, string field)
        {
            return dt.Rows[0][field].AsInt();
        }
        public static bool DataBoolean(this DataTable dt, string field)
        {
            return dt.Rows[0][field].ToString() == "1" || dt.Rows[0][field].ToString() == "True";
        }
        public static string DataString(this DataTable dt, string field)
        {
            return dt.Rows[0][field].ToString();
        }
        public static DateTime DataDate(this DataTable dt, string field)
        {
            // Field<DateTime> throws when the cell is DBNull, whereas DataInt and DataDecimal fall
            // back to 0.
            return dt.Rows[0].Field<DateTime>(field);
        }

        public static bool ToExcel(this DataTable dt, string filePath)
        {
            // Every cell is written as text, with the header in row 0; an existing file is
            // replaced, and any exception returns false.
            try
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    IWorkbook workbook = new XSSFWorkbook();
                    ISheet sheet = workbook.CreateSheet(dt.TableName);
                    // Column names are kept so that each row's cells can be read by name in the
                    // header's order.
                    var columnNames = new List<string>();

                    var headerRow = sheet.CreateRow(0);

                    int columnNo = 0;
                    //Header Rows
                    foreach (DataColumn column in dt.Columns)
                    {
                        columnNames.Add(column.ColumnName);
                        headerRow.CreateCell(columnNo).SetCellValue(column.ColumnName);
                        columnNo++;
                    }

                    int rowNumber = 1;

                    //Write Row    
                    foreach (DataRow row in dt.Rows)
                    {
                        var dataRow = sheet.CreateRow(rowNumber);
                        var cellNo = 0;
                        foreach (var columnText in columnNames)
                        {
                            dataRow.CreateCell(cellNo).SetCellValue(row[columnText].ToString());
                            cellNo++;
                        }

                        rowNumber++;
                    }

                    // The workbook is written to the file once, after all rows are built; an
                    // exception at any step returns false.
                    workbook.Write(stream);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
    }
}
