using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace BravaTorLibrary
{
    /// <summary>
    /// Lets only one copy of a program run per user: the first copy holds an exclusive lock on a
    /// file in the temp folder until it exits. A named Mutex would do on Windows, but under Mono
    /// it is not shared between processes.
    /// </summary>
    public static class EnsureSingleInstance
    {
        /// <summary>
        /// Held open for the life of the process; the lock ends when the process does.
        /// </summary>
        private static FileStream LockFile;

        [DllImport("libc", SetLastError = true)]
        private static extern int flock(int fd, int operation);

        private const int LOCK_EX = 2;
        private const int LOCK_NB = 4;

        /// <summary>
        /// True for the first running copy of the assembly, false when another copy holds the lock.
        /// </summary>
        public static bool SingleInstance(Assembly assembly)
        {
            string path = Path.Combine(Path.GetTempPath(), assembly.GetName().Name + "." + Environment.UserName + ".lock");
            try
            {
                // Windows refuses a second FileShare.None open; on Unix that is not enforced
                // between processes, so flock takes the lock there.
                LockFile = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                if (Environment.OSVersion.Platform == PlatformID.Unix
                    && flock(LockFile.SafeFileHandle.DangerousGetHandle().ToInt32(), LOCK_EX | LOCK_NB) != 0)
                {
                    LockFile.Dispose();
                    LockFile = null;
                    return false;
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
