/*
 * Extracts zip archives into a directory in two ways. One is a coroutine that reports progress to
 * an UpdatePot and yields one frame per entry. The other is a blocking method that can pick a
 * default target folder. Both read entries in order from a ZipInputStream and copy each entry's
 * data through a small buffer. Both skip any entry whose resolved path IsInsideDirectory places
 * outside the target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

namespace glacier
{
    public class ZipUtil
    {
        /// <summary>
        /// Progress is set at the start of each entry from the compressed bytes already written,
        /// divided by the archive length. For entries of 300 and 700 compressed bytes in a
        /// 1000-byte archive, it reads 0 and then 0.3.
        /// </summary>
        public static System.Collections.IEnumerator UnZip(glacier.Download.UpdatePot pot, string ZipFile, string TargetDirectory)
        {
            FileStream fs = File.OpenRead(ZipFile);
            float totalSize = fs.Length;
            ZipInputStream zis = new ZipInputStream(fs);

            float curSize = 0f;
            ZipEntry theEntry;
            
            while ((theEntry = zis.GetNextEntry()) != null)
            {
                yield return null;
                pot.Progress = curSize / totalSize;
                
                string pathToZip = theEntry.Name;
                // For a root-level entry GetDirectoryName is empty, so directoryName is just "/"
                // and TargetDirectory is joined straight onto it.
                string directoryName = Path.GetDirectoryName(pathToZip) + "/";
                string fileName = Path.GetFileName(pathToZip);
                
                if (!IsInsideDirectory(TargetDirectory, TargetDirectory + directoryName + fileName))
                {
                    continue;
                }

                if (!Directory.Exists(TargetDirectory + directoryName))
                {
                    Directory.CreateDirectory(TargetDirectory + directoryName);
                }

                string fullPath = TargetDirectory + directoryName + fileName;
                // A directory entry such as "res/" gives directoryName "res/", which equals the
                // entry name, so it is skipped after its folder is created.
                if (pathToZip.Equals(directoryName)) 
                {
                    continue;
                }
                //将存在的资源文件先删掉，以免覆盖失败
                if(File.Exists(fullPath))
                {
                    File.Delete(fullPath);
                }
                FileStream fileWriter = new FileStream(fullPath, FileMode.Create);

                int size = 1024;
                byte[] data = new byte[size];
                while (true)
                {
                    size = zis.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        fileWriter.Write(data, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }
                fileWriter.Close();
                fileWriter = null;
                curSize += theEntry.CompressedSize;
            }
            zis.Close();
            zis = null;
            fs.Close();
            fs = null;
        }

        /// <summary>
        /// 解压功能(解压压缩文件到指定目录)
        /// </summary>
        /// <param name="zipFilePath">压缩文件路径</param>
        /// <param name="unZipDir">解压文件存放路径,为空时默认与压缩文件同一级目录下,跟压缩文件同名的文件夹</param>
        public static void UnZip(string zipFilePath, string unZipDir)
        {
            // A null path passes this check, then fails File.Exists and logs the second error.
            if (zipFilePath == string.Empty)
            {
                Debug.LogError("压缩文件不能为空！");
                return;
            }
            if (!File.Exists(zipFilePath))
            {
                Debug.LogError("压缩文件不存在！");
                return;
            }
            //解压文件夹为空时默认与压缩文件同一级目录下
            if (unZipDir == string.Empty)
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));

            // For "data/pack.zip" with an empty target, the folder becomes "data/pack" and then
            // "data/pack/".
            if (!unZipDir.EndsWith("/"))
                unZipDir += "/";

            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);

            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
            {
                ZipEntry fileEntry;
                while ((fileEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(fileEntry.Name);
                    string fileName = Path.GetFileName(fileEntry.Name);

                    // The raw entry name is joined to unZipDir, and entries that resolve
                    // elsewhere, for example through "..", are dropped without a log.
                    if (!IsInsideDirectory(unZipDir, unZipDir + fileEntry.Name))
                        continue;

                    if (!string.IsNullOrEmpty(directoryName))
                        Directory.CreateDirectory(unZipDir + directoryName);

                    if (fileName != String.Empty)
                    {
                        using (FileStream fs = File.Create(unZipDir + fileEntry.Name))
                        {

                            int size = 2048;
                            byte[] data = new byte[size];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                    fs.Write(data, 0, size);
                                else
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both paths are made absolute and end in exactly one separator. So "/a/data/x.txt" is
        /// inside "/a/data", while "/a/dataX/y" is not, and the comparison is case-sensitive.
        /// </summary>
        private static bool IsInsideDirectory(string baseDir, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
            if (!full.EndsWith(Path.DirectorySeparatorChar.ToString()) && !full.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                full += Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.Ordinal);
        }
    }
}
