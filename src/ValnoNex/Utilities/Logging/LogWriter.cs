/*
 * ILogListener that appends each message as a line to a GUID-named file under PathHelper.LogPath,
 * with a new file for each instance. Once the current file passes MAX_BYTES, a fresh GUID file is
 * started. On construction and on every switch, the oldest matching files beyond 10 are deleted,
 * judged by last write time.
 */
using System.IO;
using System.Linq;
using System;
using ValnoNex.Utilities;

namespace ValnoNex.Utilities.Logging
{
    public class LogWriter : ILogListener
    {
        private const int MAX_BYTES = 1000000; // 1 MB
        private const int MAX_FILES = 10; // 10 files = 10 MB
        private const string LOG_FILE_NAME_BASE = "ValnoNex_{0}.log";
        private const string LOGFILE_PATTERN = "ValnoNex*";

        private string _fullPath;
        private readonly string _filePath;

        public LogWriter()
        {
            _filePath = PathHelper.LogPath;
            
            Directory.CreateDirectory(_filePath);

            _fullPath = Path.Combine(_filePath, string.Format(LOG_FILE_NAME_BASE,  Guid.NewGuid()));
            
            CleanOlderFiles();
        }

        public void Log(string message) 
        {
            // The size is checked before writing, so a file can exceed MAX_BYTES by the length of
            // its last message.
            var f = new FileInfo(_fullPath);

            if (f.Exists && f.Length > MAX_BYTES)
            {
                SwitchToNewLogFile();
            }

            // Write errors are swallowed, so a failing file never throws into the LogBuffer
            // worker.
            try
            {
				using (StreamWriter fileWriter = File.AppendText(_fullPath))
				{
					fileWriter.WriteLine(message);
				}
            }
            catch (Exception)
            {
               // swallow
            }
        }

        private void SwitchToNewLogFile()
        {
            _fullPath = Path.Combine(_filePath, string.Format(LOG_FILE_NAME_BASE, Guid.NewGuid()));

            CleanOlderFiles();
        }

        private void CleanOlderFiles()
        {
            // The pattern matches any file starting with "ValnoNex", sorted oldest first. For
            // example, 13 matches give removeCount 3, and the three oldest are deleted. The new
            // file does not exist yet at this point, so it is not counted.
            var sortedList = new DirectoryInfo(_filePath).GetFiles(LOGFILE_PATTERN).OrderBy(f => f.LastWriteTime).ToList();

            var removeCount = Math.Max(0, sortedList.Count - MAX_FILES); // max 10 bestanden

            try
            {
                for (var i = 0; i < removeCount; i++)
                {
                    var fileToDelete = sortedList[i];
                    fileToDelete.Delete();
                }
            }
            catch (Exception)
            {
                // swallow
            }
        }
    }
}
