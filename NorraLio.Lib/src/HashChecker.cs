/*
 * Detects whether a set of files and folders has changed since the last run. It reduces them to
 * one MD5 value and compares it with a value stored under an id in an XML file. The constructor
 * loads the stored map from id to hash. Check hashes each listed path: a folder's hash is built
 * recursively from its subfolders' hashes and the hashes of its files with listed extensions, and
 * all of these are joined and hashed again. When the stored value is missing or differs, Check
 * records the new value, writes the map back through SaveHashes and returns false; a match returns
 * true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace NorraLio.Lib
{
    public class HashChecker
    {
        List<string> FoldersAndFilesToCheck = new List<string>();
        /// <summary>
        /// Maps a result id to a combined hash; it is null after Load when the hash file is absent,
        /// and Check replaces that null with an empty map.
        /// </summary>
        XmlSerializableDictionary<string, string> rightFileHashes = new XmlSerializableDictionary<string, string>();
        string _resultsHashId = "";
        string _hashesFilePath = "";

        /// <summary>
        /// Inside folders, only files whose lowercased extension appears here add to the hash;
        /// top-level files passed to the constructor are hashed whatever their extension.
        /// </summary>
        List<string> correctExtensions = new List<string>()
		{
            ".mq4", 
			".mqh", 
			".pas", 
			".dpr", 
			".bat", 
			".txt", 
			".cs", 
			".asp", 
			".aspx"
		};

        public HashChecker(string hashesFilePath, string resultHashId, params string[] foldersAndFiles)
        {
            _hashesFilePath = hashesFilePath;
            _resultsHashId = resultHashId;
            foreach (string folderOrFile in foldersAndFiles)
            {
                FoldersAndFilesToCheck.Add(folderOrFile);
            }
            // Load runs here, so the hash file is read once per instance and later changes to it
            // on disk are not seen.
            rightFileHashes = Load();
        }

        private XmlSerializableDictionary<string, string> Load()
        {
            // A missing hash file yields null rather than an empty map.
            if (File.Exists(_hashesFilePath))
            {
                using (StreamReader reader = new StreamReader(_hashesFilePath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XmlSerializableDictionary<string, string>));
                    return (XmlSerializableDictionary<string, string>)serializer.Deserialize(reader.BaseStream);
                }
            }
            else return null;
        }

        private string GetFileHashes(IEnumerable<string> files)
        {
            string hashes = "";
            if (files != null)
            {
                foreach (string file in files)
                {
                    // Lowercasing lets names such as "A.CS" or "b.Txt" match the list.
                    string extension = new FileInfo(file).Extension.ToLower();

                    if (File.Exists(file) &&
                        extension != ".ex4" &&
                        extension != ".dll" &&
                        extension != ".log" && 
                        correctExtensions.Contains(extension))
                    {
                        string fileHash = Utils.ComputeMD5Checksum(file);
                        Log(file + " = " + fileHash);
                        hashes += fileHash;
                    }
                }
            }
            // The per-file hashes are joined in enumeration order and hashed again, so an empty or
            // null list still produces a checksum, taken over empty input.
            return Utils.GetMD5Checksum(hashes);
        }

        private string GetFolderHash(string folderPath)
        {

            string hashes = "";

            if (Directory.Exists(folderPath))
            {
                // Subfolder hashes come before this folder's own file hashes, so moving a file to
                // another level changes the result.
                string[] dirs = Directory.GetDirectories(folderPath);
                foreach (string dir in dirs)
                {
                    hashes += GetFolderHash(dir);
                }

                string[] files = Directory.GetFiles(folderPath);
                hashes += GetFileHashes(files);
            }

            // A folder that does not exist still yields a checksum, taken over empty input,
            // instead of failing.
            var hash = Utils.GetMD5Checksum(hashes);
            Log(folderPath + " = " + hash);
            return hash;
        }

        private void Log(string message)
        {
        }
        
        public bool Check()
        {
            string hashes = "";

            foreach (string file in FoldersAndFilesToCheck)
            {
                if (File.Exists(file))
                {
                    hashes += Utils.ComputeMD5Checksum(file);
                }
                else if (Directory.Exists(file))
                {
                    hashes += GetFolderHash(file);
                }
                else
                {
                    // Any path that is neither a file nor a directory aborts the whole check.
                    throw new Exception("File or directory not exists: " + file);
                }
            }

            if (rightFileHashes == null)
            {
                rightFileHashes = new XmlSerializableDictionary<string, string>();
            }

            // When the id has no stored value, the value is stored and false is returned, so an
            // unseen id counts as changed.
            if (!rightFileHashes.ContainsKey(_resultsHashId))
            {
                rightFileHashes.Add(_resultsHashId, Utils.GetMD5Checksum(hashes));

                SaveHashes();
                return false;
            }
            else if (rightFileHashes[_resultsHashId] != Utils.GetMD5Checksum(hashes))
            {
                rightFileHashes[_resultsHashId] = Utils.GetMD5Checksum(hashes);

                SaveHashes();
                return false;
            }
            return true;
        }

        public void SaveHashes()
        {
            if (!string.IsNullOrEmpty(_hashesFilePath))
            {
                // The parent folder is created first; the writer then overwrites any existing file
                // rather than appending.
                if (!Directory.Exists(new FileInfo(_hashesFilePath).DirectoryName))
                {
                    Directory.CreateDirectory(new FileInfo(_hashesFilePath).DirectoryName);
                }
                using (StreamWriter writer = new StreamWriter(_hashesFilePath, false))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XmlSerializableDictionary<string, string>));
                    serializer.Serialize(writer, rightFileHashes);
                }
            }
        }
    }
}
