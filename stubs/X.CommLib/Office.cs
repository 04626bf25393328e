// Stand-in for the maker's X.CommLib (not served by any registry): the file and CSV helpers
// that HtmlGather calls. CSV reading and writing is handed on to CsvHelper.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using X.CommLib.Logs;

namespace X.CommLib.Office
{
    public static class EmptyArray
    {
        public static readonly string[] EmptyStringArray = new string[0];
    }

    public class FileCharsetDetector
    {
        /// <summary>
        /// The encoding that the file's byte order mark names; the fallback when it has none.
        /// </summary>
        public Encoding GetFileCharset(string path, Encoding fallback)
        {
            var bom = new byte[3];
            using (var stream = File.OpenRead(path))
                stream.Read(bom, 0, bom.Length);
            if (bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF)
                return Encoding.UTF8;
            if (bom[0] == 0xFF && bom[1] == 0xFE)
                return Encoding.Unicode;
            if (bom[0] == 0xFE && bom[1] == 0xFF)
                return Encoding.BigEndianUnicode;
            return fallback;
        }
    }
}

namespace X.CommLib.Office.Csv
{
    public class CsvFileHelper : NormalLogginger
    {
        /// <summary>
        /// Writes the rows of every input file that pass rowFilter into outFile, under one header:
        /// the given fields, or the first file's header. Returns the number of rows written.
        /// </summary>
        public int CombineFiles(string outFile, string[] inFiles, IList<string> fields, Func<IReader, bool> rowFilter = null)
        {
            int count = 0;
            bool headerWritten = false;
            using (var writer = new CsvWriter(new StreamWriter(outFile, false, Encoding.Default)))
            {
                foreach (var inFile in inFiles)
                {
                    PostLoggingMessage(string.Format("合并文件 {0}", inFile), null);
                    using (var reader = new CsvReader(new StreamReader(inFile, Encoding.Default)))
                    {
                        if (!reader.Read())
                            continue;
                        reader.ReadHeader();
                        if (fields == null)
                            fields = reader.Context.HeaderRecord;
                        if (!headerWritten)
                        {
                            Array.ForEach(fields.ToArray(), writer.WriteField);
                            writer.NextRecord();
                            headerWritten = true;
                        }
                        while (reader.Read())
                        {
                            if (rowFilter != null && !rowFilter(reader))
                                continue;
                            foreach (var field in fields)
                            {
                                string value;
                                writer.WriteField(reader.TryGetField(field, out value) ? value : string.Empty);
                            }
                            writer.NextRecord();
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Combines every CSV file of the directory into combineFile.
        /// </summary>
        public int Combine(string combineFile, string directory)
        {
            return CombineFiles(combineFile, Directory.GetFiles(directory, "*.csv"), null);
        }
    }
}
