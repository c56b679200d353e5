/*
 * Writes timestamped log lines to a text file named from the project and the start time, and
 * flushes after each line. Any failure while opening leaves the writer null, after which writing
 * and closing do nothing.
 */
using System;
using System.IO;

namespace Backbone.Utilities
{
    public class FileLogger
    {
        private StreamWriter _sw;

        public FileLogger(string dir, string projectName, string version, bool findUniqueFileName)
        {
            var now = DateTime.Now;
            FileName = string.Format("{0}_log_{1}.txt", projectName, now.ToString("yyyyMMdd_HHmmss"));
            try
            {
                // A missing or null directory leaves the bare name, which resolves against the
                // current directory.
                if (dir != null && Directory.Exists(dir))
                {
                    FileName = Path.Combine(dir, FileName);
                }
                if (findUniqueFileName)
                {
                    // make sure we do not overwrite anything
                    var basename = FileName;
                    var suffix = 0;
                    // The suffix goes after the extension: if X.txt exists, X.txt_1, then X.txt_2
                    // and so on are tried.
                    while (File.Exists(basename))
                    {
                        basename = FileName + "_" + (++suffix);
                    }
                    FileName = basename;

                }
                _sw = new StreamWriter(FileName);
                WriteLine(string.Format("Starting {0} ({1}).", projectName, version));
            }
            catch
            {
                _sw = null;
            }
        }

        public string FileName { get; private set; }

        public void Close()
        {
            if (_sw != null)
            {
                WriteLine("Closing log file.");
                _sw.Flush();
                _sw.Close();
                // Nulling the writer makes a second Close, or any later write, do nothing.
                _sw = null;
            }
        }

        public void WriteLine(string fullString)
        {
            if (_sw !=null)
            {
                _sw.Write(fullString + Environment.NewLine);
                _sw.Flush();
            }
        }
    } 
}
