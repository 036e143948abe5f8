/*
 * Loads and saves ITransactionFile objects as XML through ObjectXmlUtil, keeping each main file
 * paired with a sibling copy whose path adds the ".backup" suffix. A loaded object is accepted
 * only when its stored Mac equals a fresh CreateCheckCode result. A path-based read whose main
 * file fails that check falls back to the backup. A write refreshes the backup before overwriting
 * the main file and rewrites it after the main file reloads with the expected Mac. Reads, writes
 * and raw byte copies of a path first take a named Mutex built from PathUtil.CheckPath, so
 * processes that derive the same name run those steps one at a time.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Xml;
using System.Threading;
using log4net;

namespace Melroro.Common.Util.Files
{
    public class FileManager
    {  private static readonly ILog Log = LogManager.GetLogger(typeof(FileManager));
        
        /// <summary>
        /// 取备份文件后缀名
        /// </summary>
        private const string backupSuffix = ".backup";
        /// <summary>
        /// 写文件的重试次数
        /// </summary>
        private const int reWriteTimes = 2;

        /// <summary>
        /// 从流对象中读取文件对象
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="objectStream">流对象</param>
        /// <returns></returns>
        public static T Read<T>(Stream objectStream) where T : class, ITransactionFile, new()
        {
            // A stream has no path, so there is no backup to fall back to and no mutex to take: a
            // failed check throws at once. If the loaded object is not a T, the as cast yields
            // null, CheckMac(null) is false, and the same exception is raised.
            T t = LoadFile(objectStream, typeof(T)) as T;

            if (!CheckMac(t))
            {
                throw new BusinessException("流对象的文件校验失败!");
            }

            return t;
        }

        /// <summary>
        /// 从文件中读取文件对象
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="filePath">文件路径</param>
        /// <returns>文件对象</returns>
        public static T Read<T>(string filePath) where T : class, ITransactionFile, new()
        {
            // The empty check runs before GetFullPath, so a null or empty path surfaces as a
            // FileException.
            CheckFilePath(filePath);

            string fullPath = PathUtil.GetFullPath(filePath);
            return GetFileObject<T>(fullPath);
        }

        /// <summary>
        /// 根据对象类型读取文件
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <param name="type">对象类型</param>
        /// <returns>文件对象</returns>
        public static object Read(string filePath, Type type)
        {
            CheckFilePath(filePath);

            string fullPath = PathUtil.GetFullPath(filePath);
            // These runtime checks repeat the generic constraints of Read<T> for a Type argument.
            // The interface is matched by its simple name. The public parameterless constructor is
            // required because GetFileObject may build a fresh instance.
            if (type.GetInterface("ITransactionFile") == null)
            {
                throw new BusinessException("文件对象" + type.Name + "未实现ITransactionFile接口");
            }
            if (!type.IsClass)
            {
                throw new BusinessException("文件对象" + type.Name + "不是一个Class类型");
            }
            if (type.GetConstructor(BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null) == null)
            {
                throw new BusinessException("文件对象" + type.Name + "没有定义默认的不带参构造函数");
            }
            return GetFileObject(fullPath, type);
        }

        /// <summary>
        /// 获取文件对象:加入了文件校验，以文件来进行锁定
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="path">路径</param>
        /// <returns>文件对象</returns>
        private static T GetFileObject<T>(string path) where T : class, ITransactionFile, new()
        {
            return GetFileObject(path, typeof(T)) as T;
        }

        /// <summary>
        /// 根据类型获取文件对象:加入了文件校验，以文件来进行锁定
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="type">类型</param>
        /// <returns>加载的文件对象</returns>
        private static object GetFileObject(string path, Type type)
        {
            ITransactionFile file;
            string backFilePath = path + backupSuffix;
            // When neither file exists, a new default object is returned with its Mac and FilePath
            // already set, without touching the disk or taking the mutex. The first Write of that
            // object creates the file.
            if (!File.Exists(path) && !File.Exists(backFilePath))
            {
                ConstructorInfo construct = type.GetConstructor(Type.EmptyTypes);
                file = construct.Invoke(null) as ITransactionFile;
                file.Mac = file.CreateCheckCode();
                file.FilePath = path;
                return file;
            }
            // The mutex is created unowned and taken by WaitOne. Read passes the full path and
            // Write also names the mutex from the full path, so both lock on the same name for one
            // file.
            Mutex mutex = new Mutex(false, PathUtil.CheckPath(path));
            try
            {
                mutex.WaitOne();
            
                // The main file is tried first; the backup is read only when the main object fails
                // the check.
                file = LoadFile(path, type) as ITransactionFile;

                if (!CheckMac(file))
                {
                    // A failed main check with no backup throws here. Otherwise GetBackFileObject
                    // returns the backup object as it is, or throws if it fails too; the main file
                    // is not repaired on this path.
                    if (!File.Exists(backFilePath))
                    {
                        throw new FileException(path, true, "主文件校验失败且未找到其备份文件，请联系技术支持人员！");
                    }
                    file = GetBackFileObject(path, type);
                }

                // FilePath is set to the main path even when the data came from the backup, so a
                // later Write targets the main file.
                file.FilePath = path;
            }
            finally
            {
                mutex.ReleaseMutex();
            }
            
            return file;
        }

        /// <summary>
        /// 加载备份文件
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="path">路径</param>
        /// <returns>备份文件对象</returns>
        private static T GetBackFileObject<T>(string path) where T : class, ITransactionFile, new()
        {
            return GetBackFileObject(path, typeof(T)) as T;
        }

        /// <summary>
        /// 加载备份文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="type">类型</param>
        /// <returns>备份文件对象</returns>
        private static ITransactionFile GetBackFileObject(string path, Type type)
        {
            string backPath = path + backupSuffix;
            // The backup is loaded as the same type as the main file and must pass the same Mac
            // check.
            ITransactionFile backFileObject = LoadFile(backPath, type) as ITransactionFile;
            if (CheckMac(backFileObject))
            {
                return backFileObject;
            }
            else
            {
                throw new FileException(path, true, "主文件和备份文件均校验失败");
            }
        }

        /// <summary>
        /// 根据文件路径获取文件对象
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="filePath">文件路径</param>
        /// <returns>文件对象</returns>
        public static T LoadFile<T>(string filePath) where T : class, ITransactionFile
        {
            // Plain load with no Mac check, no mutex and no backup fallback; the result is null
            // when the loaded object is not a T.
            T t = LoadFile(filePath, typeof(T)) as T;
            return t;
        }

        /// <summary>
        /// 根据文件路径取文件对象
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <param name="objectType">文件对象类型</param>
        /// <returns>文件对象</returns>
        public static object LoadFile(string filePath, Type objectType)
        {
            object t = ObjectXmlUtil.Load(filePath, objectType);
            return t;
        }

        /// <summary>
        /// 根据流对象读取文件对象
        /// </summary>
        /// <param name="stream">流</param>
        /// <param name="objectType">文件对象类型</param>
        /// <returns>文件对象</returns>
        public static object LoadFile(Stream stream, Type objectType)
        {
            object t = ObjectXmlUtil.Load(stream, objectType);
            return t;
        }

        /// <summary>
        /// 核对文件对象校验码
        /// </summary>
        /// <param name="transactionFile">文件对象</param>
        /// <returns>true:正确;false:错误</returns>
        private static bool CheckMac(ITransactionFile transactionFile)
        {
            // Returns false for a null object or a null Mac. Otherwise it compares the stored Mac
            // with a freshly computed code, so any change to the data behind CreateCheckCode after
            // stamping makes it false.
            if (transactionFile == null)
            {
                return false;
            }
            if (transactionFile.Mac == null)
            {
                return false;
            }
            if (transactionFile.Mac.Equals(transactionFile.CreateCheckCode()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查文件路径
        /// </summary>
        /// <param name="filePath">文件路径</param>
        private static void CheckFilePath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new FileException("传入的文件路径为空，请检查！");
            }
        }

        /// <summary>
        /// 将文件对象内容写入文件对象的路径属性指定的文件
        /// </summary>
        /// <param name="transactionFile">文件对象</param>
        public static void Write(ITransactionFile transactionFile)
        {
            // The object is cloned and the clone is stamped and saved. The caller's object
            // receives only the new Mac. The clone keeps FilePath exactly as given, while the
            // mutex name uses the full path.
            if (transactionFile == null)
            {
                throw new BusinessException("文件对象为空");
            }
            if (String.IsNullOrEmpty(transactionFile.FilePath))
            {
                throw new BusinessException("当前文件对象的路径未指定，不能保存！");
            }
            string fullPath = PathUtil.GetFullPath(transactionFile.FilePath);
            Mutex mutex = new Mutex(false, PathUtil.CheckPath(fullPath));
            try
            {
                mutex.WaitOne();

                ITransactionFile transTemp = Clone(transactionFile);
                transTemp.Mac = transTemp.CreateCheckCode();
                transactionFile.Mac = transTemp.Mac;

                WriteManyTimes(transTemp);
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// 将文件写多次,直到成功为止
        /// </summary>
        /// <param name="writeObject">写入对象</param>
        private static void WriteManyTimes(ITransactionFile writeObject)
        {
            // Each attempt does four things in order: it refreshes the backup if needed, saves the
            // main file, reloads it and compares Mac values, then saves the same object to the
            // backup. A Mac mismatch or any exception counts as one failed attempt; a clean pass
            // breaks out. For example, an exception followed by a mismatch leaves i at 2, which
            // raises the BusinessException below.
            int i = 0;
            while (i < reWriteTimes)
            {
                try
                {
                    // This runs before the main file is overwritten. A backup that fails its check
                    // is replaced by a copy of the current main file, so the backup holds the
                    // previous data while the new save happens.
                    CreateBackupFile(writeObject);

                    SafeWrite(writeObject);
                    ITransactionFile tempObject = LoadFile(writeObject.FilePath, writeObject.GetType()) as ITransactionFile;
                    if (tempObject == null || (tempObject.Mac != writeObject.Mac))
                    {
                        i++;
                        continue;
                    }
                    // Written only after the main file has reloaded with the expected Mac, so both
                    // files end up with the same content.
                    SafeWrite(writeObject, writeObject.FilePath + backupSuffix);
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    i++;
                    continue;
                }
                break;
            }
            if (i >= reWriteTimes)
            {
                throw new BusinessException("文件[" + writeObject.FilePath + "]写失败，不能保存，请联系技术支持人员！");
            }
        }

        /// <summary>
        /// 若不存在备份文件则创建备份文件
        /// </summary>
        /// <param name="transactionFile">文件对象</param>
        private static void CreateBackupFile(ITransactionFile transactionFile)
        {
            // A backup that passes its check is left alone. A missing or failing backup is
            // replaced by a copy of the main file, or skipped when there is no main file yet, as
            // on the first save.
            ITransactionFile backupFile = LoadFile(transactionFile.FilePath + backupSuffix, transactionFile.GetType()) as ITransactionFile;
            //If the checking code of backup file is not the same with original file, rebackup the original file
            if (!CheckMac(backupFile))
            {
                if (!File.Exists(transactionFile.FilePath))
                {
                    return;
                }

                if (!SafeCopy(transactionFile.FilePath, transactionFile.FilePath + backupSuffix))
                {
                    throw new FileException(transactionFile.FilePath, false, "创建备份文件失败");
                }
            }
        }

        /// <summary>
        /// 安全拷贝文件
        /// </summary>
        /// <param name="src">源文件</param>
        /// <param name="dest">目的文件</param>
        /// <returns>true:成功;false:失败</returns>
        private static bool SafeCopy(string src, string dest)
        {
            // Overwrites dest. Any failure comes out as an exception from File.Copy rather than a
            // false result, and WriteManyTimes catches it and counts it.
            File.Copy(src, dest, true);
            return true;
        }

        /// <summary>
        /// 安全写文件
        /// </summary>
        /// <param name="transactionFile">文件对象</param>
        private static void SafeWrite(ITransactionFile transactionFile)
        {
            ObjectXmlUtil.Save(transactionFile, transactionFile.FilePath);
        }

        /// <summary>
        /// 安全写文件
        /// </summary>
        /// <param name="transactionFile">文件对象</param>
        /// <param name="filePath">指定的路径</param>
        private static void SafeWrite(ITransactionFile transactionFile, string filePath)
        {
            ObjectXmlUtil.Save(transactionFile, filePath);
        }

        /// <summary>
        /// 克隆文件
        /// </summary>
        /// <param name="transactionFile">文件对象</param>
        /// <returns>文件对象</returns>
        private static ITransactionFile Clone(ITransactionFile transactionFile)
        {
            // Makes a deep copy by a BinaryFormatter round trip in memory, so the runtime type of
            // the object must be serializable. A null input returns null.
            if (transactionFile == null)
            {
                return null;
            }
            using (MemoryStream objStream = new MemoryStream())
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(objStream, transactionFile);
                objStream.Position = 0;
                object transactionFileCopy = binaryFormatter.Deserialize(objStream);
                return transactionFileCopy as ITransactionFile;
            }
        }


        #region 对已有的文件对象写
        /// <summary>
        /// 将文件对象内容写入文件对象的路径属性指定的文件
        /// </summary>
        /// <param name="transactionFile">文件对象</param>
        public static void WriteWithNoClone(ITransactionFile transactionFile)
        {
            // Same steps as Write, except that the caller's own object is stamped and saved
            // instead of a clone.
            if (transactionFile == null)
            {
                throw new BusinessException("文件对象为空");
            }
            if (String.IsNullOrEmpty(transactionFile.FilePath))
            {
                throw new BusinessException("当前文件对象的路径未指定，不能保存！");
            }
            string fullPath = PathUtil.GetFullPath(transactionFile.FilePath);
            Mutex mutex = new Mutex(false, PathUtil.CheckPath(fullPath));
            try
            {
                mutex.WaitOne();

                ITransactionFile transTemp = transactionFile;
                transTemp.Mac = transTemp.CreateCheckCode();
                transactionFile.Mac = transTemp.Mac;

                WriteManyTimes(transTemp);
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }
        #endregion

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="path">路径</param>
        public static void Delete(string path)
        {
            // The backup is removed before the main file. No mutex is taken, and a missing file is
            // skipped.
            if (File.Exists(path + backupSuffix))
            {
                File.Delete(path + backupSuffix);
            }
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// 将文件内容保存到新的文件中
        /// </summary>
        /// <param name="context">文件上下文</param>
        public static void SaveContext(FileContext context)
        {
            // A null context is ignored. The bytes in Content are written unchanged, with no Mac
            // and no backup. FileMode.Create truncates any existing file. The mutex name comes
            // from DestFileName as given, not from the full path.
            if (context == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(context.DestFileName))
            {
                throw new ApplicationException("保存的目的文件路径未指定！");
            }
            Mutex mutex = new Mutex(false, PathUtil.CheckPath(context.DestFileName));
            try
            {
                mutex.WaitOne();
                using (MemoryStream stream = new MemoryStream(context.Content))
                {
                    using (FileStream fileStream = new FileStream(context.DestFileName, FileMode.Create))
                    {
                        stream.WriteTo(fileStream);
                    }
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// 根据文件路径加载文件内容
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>文件上下文</returns>
        public static FileContext GetContext(string path)
        {
            // If the file does not exist, an empty FileContext is returned, with OriginalFileName
            // and Content left unset. Otherwise a buffer is sized from the stream length and
            // filled from the file.
            FileContext context = new FileContext();
            Mutex mutex = new Mutex(false, PathUtil.CheckPath(path));
            try
            {
                mutex.WaitOne();
                if (File.Exists(path))
                {
                    using (Stream stream = new FileStream(path, FileMode.OpenOrCreate))
                    {
                        byte[] byteContent = new byte[stream.Length];
                        stream.Read(byteContent, 0, byteContent.Length);
                        context.OriginalFileName = path;
                        context.Content = byteContent;
                    }
                }

                return context;
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }
    }
}
