/*
 * Appends timestamped lines to ndb_skimmer.log beside the executable in code page 1251, reopening
 * and closing the file on each call under a lock, so no handle stays open between calls.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    internal class NDBSearchErrorLog
    {
        private StreamWriter _sw;

        public void Log(String s)
        {
            lock (_lock)
            {
                _sw = new StreamWriter(Path.GetDirectoryName(Application.ExecutablePath) + "\\ndb_skimmer.log", true, System.Text.Encoding.GetEncoding(1251));
                _sw.WriteLine(String.Format("{0:dd.MM.yyyy HH:mm:ss: }", DateTime.Now) + s);
                _sw.Flush();
                _sw.Close();
            }
        }

        readonly object _lock = new object();

        public void Close()
        {
        }
    }
}
