/*
 * Process-wide cache of objects loaded by FileManager.Read, keyed by the path as resolved through
 * PathUtil.GetFullPath. Every access locks the one dictionary. Remove drops an entry so the next
 * Read loads the file again.
 */
using System.Collections.Generic;

namespace Melroro.Common.Util.Files
{
    public class FileCache
    {
        private static Dictionary<string, object> fileCache = new Dictionary<string, object>();

        /// <summary>
        /// The load runs inside the lock, so callers for any path wait behind it. A null result is
        /// cached too. An entry cached by a call with a different T comes back as null through
        /// "as".
        /// </summary>
        public static T Read<T>(string filePath) where T : class, ITransactionFile,new()
        {
            string path = PathUtil.GetFullPath(filePath);
            lock (FileCache.fileCache)
            {
                if (FileCache.fileCache.ContainsKey(path))
                {
                    return FileCache.fileCache[path] as T;
                }
                else
                {
                    T t = FileManager.Read<T>(path);
                    FileCache.fileCache.Add(path, t);
                    return t;
                }
            }
        }

        /// <summary>
        /// An absent key is a no-op.
        /// </summary>
        public static void Remove(string filePath)
        {
            string path = PathUtil.GetFullPath(filePath);
            lock (FileCache.fileCache)
            {
                if (FileCache.fileCache.ContainsKey(path))
                {
                    FileCache.fileCache.Remove(path);
                }
            }
        }
    }
}
