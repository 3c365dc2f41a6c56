/*
 * Messages are queued in memory and appended to a Unicode log file in the folder of the executing
 * assembly. Store adds each message under _dataLock and starts a new thread for it. Each thread
 * holds _threadLock, so only one at a time drains the shared list oldest first, writing each entry
 * with a timestamp. Before the file is opened, CheckFileSize renames it if it has grown too large,
 * and any failure clears every queued message.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;

namespace DataLogger {
    public class Logger {
        private Logger() {
            _filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _listOfData = new List<string>();
        }

        /// <summary>
        /// Returns at once while MakeLog is false; the single instance is created on first use
        /// inside the lock, so two callers cannot both create it.
        /// </summary>
        public static void Store(string message) {
            if (!MakeLog) return;
            lock (_dataLock) {
                if (_logger == null) _logger = new Logger();
                _logger._listOfData.Add(message);
                Thread thr = new Thread(_logger.StoreThread) {
                    Name = _logger.ToString()
                };
                thr.Start();
            }
        }

        private void StoreThread() {
            lock (_threadLock) {
                lock (_dataLock) {
                    // A thread started after an earlier one already drained the list finds nothing
                    // here and returns.
                    if (_listOfData.Count == 0) return;
                }
                StreamWriter sw = null;
                try {
                    // Inside the try, so a rotation that fails is handled like any other I/O
                    // failure instead of ending the process.
                    CheckFileSize();
                    sw = new StreamWriter(Path.Combine(_filePath, Path.ChangeExtension(LOG_FILENAME, FILE_EXT)), true, Encoding.Unicode);
                    string str;
                    do {
                        lock (_dataLock) {
                            if (_listOfData.Count == 0) break;
                            str = _listOfData[0];
                        }
                        // The entry is removed only after it is written, so an entry whose write
                        // throws stays in the list until the catch block clears it.
                        sw.WriteLine("[" + DateTime.Now.ToString("G") + "]\t" + str);
                        lock (_dataLock) {
                            _listOfData.RemoveAt(0);
                        }
                    } while (true);
                } catch (Exception) {
                    lock (_dataLock) {
                        _listOfData.Clear();
                    }
                } finally {
                    if (sw != null) sw.Close();
                }
            }
        }

        private string GetNextName() {
            uint i = 0;
            string newFile;
            do {
                // Example: if DeviceLibrary_0.log and DeviceLibrary_1.log exist,
                // DeviceLibrary_2.log is returned.
                newFile = Path.Combine(_filePath, Path.ChangeExtension(LOG_FILENAME + "_" + i++, FILE_EXT));
            } while (File.Exists(newFile));
            return newFile;
        }

        private void CheckFileSize() {
            string currFile = Path.Combine(_filePath, Path.ChangeExtension(LOG_FILENAME, FILE_EXT));
            FileInfo info = new FileInfo(currFile);
            // Moving the full file away makes the next StreamWriter start a new, empty file.
            if (info.Exists && info.Length >= MAX_FILESIZE) info.MoveTo(GetNextName());
        }

        private const uint MAX_FILESIZE = 1000000;
        private const string FILE_EXT = ".log";
        private const string LOG_FILENAME = "DeviceLibrary";
        public static bool MakeLog = false;
        private readonly string _filePath;
        private readonly List<string> _listOfData;
        private static Logger _logger = null;
        private static readonly Object _dataLock = new object();
        private static readonly Object _threadLock = new object();
    }
}
