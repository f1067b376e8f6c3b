/*
 * A temporary file that lives as long as the object: the constructor creates an empty file in the
 * user's temp folder and Dispose deletes it again.
 */
using System;
using System.IO;

namespace Evrinor.Data.Access
{
    public sealed class TempFile : IDisposable
    {
        private string m_Path;

        public TempFile()
        {
            m_Path = System.IO.Path.GetTempFileName();
        }

        /// <summary>
        /// Full path of the file; null after Dispose.
        /// </summary>
        public string Path
        {
            get { return m_Path; }
        }

        public void Dispose()
        {
            if (m_Path == null) return;
            try
            {
                if (File.Exists(m_Path)) File.Delete(m_Path);
            }
            catch (IOException)
            {
                // a file still held open elsewhere stays in the temp folder
            }
            m_Path = null;
        }
    }
}
