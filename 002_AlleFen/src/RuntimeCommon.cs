/*
 * Static helpers shared by the runtime. Initialize picks the base folders that the path properties
 * build on. The other methods parse config strings into numbers, colours and vectors, read and
 * write plain and zipped files, hash data with MD5, and copy or delete files. The path properties
 * only give usable paths after Initialize has run; before that both base fields are empty, so
 * PersistentDataTablePath is just "/Tables/". The MD5 helpers all produce lowercase hex, so hashes
 * of files, buffers and strings can be compared with the text parsed by GetFileMD5. The byte
 * readers return null for a missing file or a caught exception instead of throwing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using System.Security.Cryptography;

public class RuntimeCommon
{
    /// <summary>
    /// Threshold for Log. Messages print only when this is INFO or higher, so they show with the
    /// default INFO or any DEV value (10 to 12) and are dropped with WARNING, ERROR or NONE.
    /// </summary>
    public static LOGLEVEL loglevel = LOGLEVEL.INFO;

    /// <summary>
    /// If this is empty on a non-Android platform, Initialize reads local data from streaming
    /// assets rather than the persistent data folder.
    /// </summary>
    public static string HttpPath = string.Empty;
    /// <summary>
    /// Base for the Config and Resource paths, set by Initialize to Application.persistentDataPath.
    /// </summary>
    protected static string _PersistentDataPath = string.Empty;

    public static string FileListName = "filelist.config";
    public static string VersionFileName = "GameVersion.config";
    public static string DllFileName = "Game.dll";
    public static string ResourceBundleExtension = ".sln";
    public static string BreakPointExtension = ".rbk";
    public static string BreakPointVersionExtension = ".rbkv";
    /// <summary>
    /// GetBuffer and GetZipBuffer append this to table names, including for zipped tables.
    /// </summary>
    public static string TableExtension = ".txt";

    /// <summary>
    /// NONE to INFO run from -1 to 2 and the DEV values start at 10. A numeric comparison against
    /// INFO therefore treats every DEV level as more verbose than INFO.
    /// </summary>
    public enum LOGLEVEL
    {
        NONE = -1,
        ERROR = 0,
        WARNING,
        INFO,
        DEVERR = 10,
        DEVWARN,
        DEV
    }

    /// <summary>
    /// Base for the Data and Tables paths. Initialize sets it to either the streaming assets folder
    /// or the persistent data folder.
    /// </summary>
    public static string _localPath = string.Empty;
    
    /// <summary>
    /// Every path property ends with a slash, so callers can append a file name directly.
    /// </summary>
    public static string PersistentDataPath
    {
        get
        {
            return _PersistentDataPath + "/";
        }
    }

    public static string PersistentDataObjPath
    {
        get
        {
            return _localPath + "/Data/";
        }
    }

    public static string PersistentDataTablePath
    {
        get
        {
            return _localPath + "/Tables/";
        }
    }

    public static string PersistentDataConfigPath
    {
        get
        {
            return _PersistentDataPath + "/Config/";
        }
    }

    public static string PersistentDataDllPath
    {
        get
        {
            return _PersistentDataPath + "/Resource/";
        }
    }

    /// <summary>
    /// Must run before any path property is used. Streaming assets are chosen only when no HttpPath
    /// is set and the platform is not Android. On Android, or when an HttpPath is set, local data
    /// lives in the writable persistent data folder, the same folder used for Config and Resource.
    /// </summary>
    public static void Initialize()
    {
        if (string.IsNullOrEmpty(HttpPath) && Application.platform != RuntimePlatform.Android)
        {
            _localPath = Application.streamingAssetsPath;
        }
        else
        {
            _localPath = Application.persistentDataPath;
        }

        _PersistentDataPath = Application.persistentDataPath;
        Log("localPath: " + _localPath);
        Log("persistentDataPath: " + _PersistentDataPath);
    }

    public static void LogError(string message, params object[] objects)
    {
    }
    
    public static void LogWarning(string message, params object[] objects)
    {
        Debug.LogWarning(string.Format(message, objects));
    }

    /// <summary>
    /// Formats with string.Format, so a message containing literal braces must escape them or pass
    /// the text as an argument.
    /// </summary>
    public static void Log(string message, params object[] objects)
    {
        if (loglevel < LOGLEVEL.INFO)
        {
            return;
        }
        Debug.Log(string.Format(message, objects));
    }

    public void LogDevError(string msg, params object[] args)
    {
    }

    public void LogDevWarning(string msg, params object[] args)
    {
    }

    public void LogDev(string msg, params object[] args)
    {
    }

    /// <summary>
    /// Builds an array whose element type is the given component type, holding each object's
    /// component of that type in input order. An object without that component leaves null at its
    /// index. An empty input returns null, not an empty array.
    /// </summary>
    public static System.Array getMonoBehaviourByObject(GameObject[] arrs, System.Type type)
    {
        if (arrs.Length == 0)
        {
            return null;
        }

        System.Array arr = System.Array.CreateInstance(type, arrs.Length);
        for (int i = 0; i < arrs.Length; i++)
        {
            arr.SetValue(arrs[i].GetComponent(type), i);
        }
        return arr;
    }

    /// <summary>
    /// Any platform other than Android and iPhone, including the editor, is reported as
    /// StandaloneWindows.
    /// </summary>
    public static string GetNetworkPlatform()
    {
        string osName = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            osName = "Android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            osName = "iPhone";
        }
        else
        {
            osName = "StandaloneWindows";
        }
        return osName;
    }

    public static string GetNetworkAddress()
    {
        return string.Empty;
    }

    /// <summary>
    /// Null, empty or unparsable text gives def. Unlike GetFloat, parsing follows the current
    /// culture.
    /// </summary>
    public static int GetInt(string str, int def)
    {
        int result = 0;
        if (!string.IsNullOrEmpty(str) && int.TryParse(str, out result))
        {
            return result;
        }
        return def;
    }

    /// <summary>
    /// Parses with the invariant culture, so "1.5" means one and a half on every device locale.
    /// NumberStyles.Float also allows surrounding spaces and exponents, so " 2e1" gives 20.
    /// </summary>
    public static float GetFloat(string str, float def)
    {
        float result = 0;
        if (!string.IsNullOrEmpty(str) && float.TryParse(str, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        return def;
    }

    /// <summary>
    /// Integers are tried first, so "0" is false and "2" or "-1" is true. Otherwise "true" or
    /// "false" in any letter case is accepted, and anything else returns def.
    /// </summary>
    public static bool GetBool(string str, bool def)
    {
        if (!string.IsNullOrEmpty(str))
        {
            int number = 0;
            if (int.TryParse(str, out number))
            {
                return number != 0;
            }

            bool result = false;
            if (bool.TryParse(str, out result))
            {
                return result;
            }
        }
        return def;
    }

    /// <summary>
    /// Expects four comma-separated floats in r,g,b,a order. Extra fields are ignored, and fewer
    /// than four returns def whole. Each bad field falls back to def's own channel, so "1,0.5,x,1"
    /// with white as def gives (1, 0.5, 1, 1).
    /// </summary>
    public static Color GetColor(string str, Color def)
    {
        List<string> arrStr = GetArray(str);
        if (arrStr.Count >= 4)
        {
            return new Color(GetFloat(arrStr[0], def.r),
                            GetFloat(arrStr[1], def.g),
                            GetFloat(arrStr[2], def.b),
                            GetFloat(arrStr[3], def.a));
        }
        return def;
    }

    /// <summary>
    /// Works like GetColor: at least two fields are required, and each unparsable field takes def's
    /// component.
    /// </summary>
    public static Vector2 GetVector2(string str, Vector2 def)
    {
        List<string> arrStr = GetArray(str);
        if (arrStr.Count >= 2)
        {
            return new Vector2(GetFloat(arrStr[0], def.x),
                            GetFloat(arrStr[1], def.y));
        }
        return def;
    }

    public static Vector3 GetVector3(string str, Vector3 def)
    {
        List<string> arrStr = GetArray(str);
        if (arrStr.Count >= 3)
        {
            return new Vector3(GetFloat(arrStr[0], def.x),
                            GetFloat(arrStr[1], def.y),
                            GetFloat(arrStr[2], def.z));
        }
        return def;
    }

    public static Vector4 GetVector4(string str, Vector4 def)
    {
        List<string> arrStr = GetArray(str);
        if (arrStr.Count >= 4)
        {
            return new Vector4(GetFloat(arrStr[0], def.x),
                            GetFloat(arrStr[1], def.y),
                            GetFloat(arrStr[2], def.z),
                            GetFloat(arrStr[3], def.w));
        }
        return def;
    }

    /// <summary>
    /// Splits on commas without trimming or dropping empty parts, so "a, ,b" gives "a", " " and
    /// "b". Null or empty input gives an empty list, which makes the vector and colour parsers
    /// return their defaults.
    /// </summary>
    public static List<string> GetArray(string str)
    {
        List<string> arrStr = new List<string>();
        if (!string.IsNullOrEmpty(str))
        {
            string[] arr = str.Split(',');
            arrStr.AddRange(arr);
            return arrStr;
        }
        return arrStr;
    }

    /// <summary>
    /// Reads a 4-byte little-endian Int32 length prefix, then that many bytes decoded as UTF-8. A
    /// zero or negative length gives an empty string and consumes only the prefix.
    /// </summary>
    public static string ReadString(BinaryReader reader)
    {
        string result = string.Empty;
        int length = reader.ReadInt32();

        if (length > 0)
        {
            byte[] buffer = reader.ReadBytes(length);
            result = GetStringByBuffer(buffer);
        }
        return result;
    }

    /// <summary>
    /// Reads characters with BinaryReader's default UTF-8 decoding until a NUL. The buffer must
    /// contain one, or ReadChar throws at the end of the stream.
    /// </summary>
    public static string ReadString(byte[] bytes)
    {
        MemoryStream stream = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(stream);
        string result = string.Empty;
        char temp;
        while ((temp = reader.ReadChar()) != '\0')
        {
            result += temp;
        }
        return result;
    }

    /// <summary>
    /// A missing or unreadable file gives an empty string, because GetNormalBuffer returns null and
    /// GetStringByBuffer maps null to empty.
    /// </summary>
    public static string GetStringByFile(string fileFullPath)
    {
        byte[] buffer = GetNormalBuffer(fileFullPath);
        return GetStringByBuffer(buffer);
    }

    public static string GetStringByBuffer(byte[] buffer)
    {
        if (buffer == null)
        {
            return string.Empty;
        }
        return Encoding.UTF8.GetString(buffer);
    }

    public static byte[] GetBytesFromString(string str)
    {
        return Encoding.UTF8.GetBytes(str);
    }

    /// <summary>
    /// Uses the largest of GB, MB or KB that the size reaches and prints two decimals. For example,
    /// 1572864 gives "1.50MB" and 512 gives "0.50KB". The decimal separator follows the current
    /// culture.
    /// </summary>
    public static string GetSize(long L)
    {
        float size;
        string unit = string.Empty;
        if (L >= 1073741824)
        {
            size = L / (float)(1073741824);
            unit = "GB";
        }
        else if (L >= 1048576)
        {
            size = L / (float)(1048576);
            unit = "MB";
        }
        else
        {
            size = L / 1024f;
            unit = "KB";
        }

        string result = size.ToString("0.00");
        return result + unit;
    }

    /// <summary>
    /// Returns null for a missing file, and also null, rather than throwing, when opening or
    /// reading fails. Otherwise the whole file is loaded into one array.
    /// </summary>
    public static byte[] GetNormalBuffer(string fileFullPath)
    {
        try
        {
            if (!File.Exists(fileFullPath))
            {
                return null;
            }
            FileStream fs = File.OpenRead(fileFullPath);
            if (fs == null)
            {
                LogError(string.Format("File open failed. filepath: {0}", fileFullPath));
                throw new Exception(string.Format("File open failed. filepath. {0}", fileFullPath));
            }
            long length = fs.Length;
            byte[] buffer = new byte[length];
            fs.Read(buffer, 0, (int)length);
            fs.Close();
            return buffer;
        }
        catch (Exception ex)
        {
            LogError(string.Format("GetNormalBuffer is error : {0}", ex.ToString()));
        }
        return null;
        
    }

    /// <summary>
    /// Decompresses only the archive's first entry into memory, reading 4 KB chunks until Read
    /// returns zero. The FileNotFoundException for a missing file is caught below, so callers get
    /// null for both a missing and an unreadable archive.
    /// </summary>
    public static byte[] GetNormalBufferFromZip(string zipFileFullPath)
    {
        try
        {

            if (!File.Exists(zipFileFullPath))
            {
                LogError("File not found. fileName:" + zipFileFullPath);
                throw new FileNotFoundException("File not found.", zipFileFullPath);
            }
            ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipFileFullPath));
            zipStream.GetNextEntry();
            MemoryStream output = new MemoryStream();
            byte[] chunk = new byte[4096];
            int read;
            while ((read = zipStream.Read(chunk, 0, chunk.Length)) > 0)
            {
                output.Write(chunk, 0, read);
            }
            zipStream.Close();
            return output.ToArray();
        }
        catch (Exception ex)
        {
            LogError(string.Format("GetNormalBufferFromZip is error : {0}", ex.ToString()));
        }
        return null;
    }

    /// <summary>
    /// Builds the path from the table folder, the name and TableExtension, so "item" becomes
    /// &lt;localPath&gt;/Tables/item.txt. That file must hold a zip archive.
    /// </summary>
    public static byte[] GetZipBuffer(string resource)
    {
        return GetNormalBufferFromZip(PersistentDataTablePath + resource + TableExtension);
    }

    /// <summary>
    /// Reads the same path as GetZipBuffer, but returns the raw bytes without decompressing.
    /// </summary>
    public static byte[] GetBuffer(string resource)
    {
        return GetNormalBuffer(PersistentDataTablePath + resource + TableExtension);
    }

    /// <summary>
    /// Returns false when the file is missing, because GetNormalBuffer gives null. strMD5 and
    /// length stay unchanged in that case.
    /// </summary>
    public static bool GetMD5HashFromFile(string fileName, ref string strMD5, ref long length)
    {
        try
        {
            return GetMD5HashFromBuffer(GetNormalBuffer(fileName), ref strMD5, ref length);
        }
        catch (Exception ex)
        {
            LogError("GetMD5HashFromFile() fail,error:" + ex.Message);
        }
        return false;
    }
    
    /// <summary>
    /// On success, writes the 32-character lowercase hex digest to strMD5 and the byte count to
    /// length.
    /// </summary>
    public static bool GetMD5HashFromBuffer(byte[] buffer, ref string strMD5, ref long length)
    {
        try
        {
            if (buffer == null)
            {
                return false;
            }
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(buffer);
            length = buffer.Length;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            strMD5 = sb.ToString();
            return true;
        }
        catch (Exception ex)
        {
            LogError("GetMD5HashFromBuffer() fail,error:" + ex.Message);
        }
        return false;
    }

    /// <summary>
    /// Formats each byte as uppercase hex padded to two digits, then lowercases the whole string.
    /// The result has the same format as GetMD5HashFromBuffer's output, so the two compare
    /// directly.
    /// </summary>
    public static string GetMD5FromString(string sDataIn)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] bytValue, bytHash;
        bytValue = System.Text.Encoding.UTF8.GetBytes(sDataIn);
        bytHash = md5.ComputeHash(bytValue);
        md5.Clear();
        string sTemp = string.Empty;
        for (int i = 0; i < bytHash.Length; i++)
        {
            sTemp += bytHash[i].ToString("X").PadLeft(2, '0');
        }
        return sTemp.ToLower();
    }

    /// <summary>
    /// Parses a file-list line of the form path=md5=length and trims each field. For example,
    /// "Data/a.sln = 0f = 1024" gives path "Data/a.sln" and length 1024. A line with fewer than
    /// three fields returns false, and fields after the third are ignored, so the path must not
    /// contain '='. A non-numeric length makes long.Parse throw instead of returning false.
    /// </summary>
    public static bool GetFileMD5(string str, ref string filepath, ref string md5, ref long length)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }

        string[] arr = str.Split('=');
		if(arr.Length < 3){
			return false;
		}
        
        filepath = arr[0].Trim();
        md5 = arr[1].Trim();
        length = long.Parse(arr[2].Trim());

        return true;
    }

    /// <summary>
    /// Converts backslashes to forward slashes. Null or empty input becomes an empty string.
    /// </summary>
    public static string FormatPath(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return string.Empty;
        }

        string newPath = path.Replace('\\', '/');
        return newPath;
    }

    /// <summary>
    /// Creates missing parent folders and replaces any existing file; an empty path does nothing.
    /// buffer must not be null, because its Length is read.
    /// </summary>
    public static void CreateFile(string fileFullPath, byte[] buffer)
    {
        if (string.IsNullOrEmpty(fileFullPath))
        {
            return;
        }

        string directory = Path.GetDirectoryName(fileFullPath);
        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            Directory.CreateDirectory(directory);

        if (File.Exists(fileFullPath))
            File.Delete(fileFullPath);

        FileStream fs = new FileStream(fileFullPath, FileMode.Create);
        fs.Write(buffer, 0, buffer.Length);
        fs.Flush();
        fs.Close();
    }

    /// <summary>
    /// Writes each pair as one entry named by its key, in list order, at compression level 9 and
    /// stamped with the current local time. Any existing file at the path is replaced.
    /// </summary>
    public static void CreateZipFile(string fileFullPath, List<KeyValuePair<string, byte[]>> datas)
    {
        if (string.IsNullOrEmpty(fileFullPath))
        {
            return;
        }

        string directory = Path.GetDirectoryName(fileFullPath);
        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            Directory.CreateDirectory(directory);

        if (File.Exists(fileFullPath))
            File.Delete(fileFullPath);

        ZipOutputStream zipStream = new ZipOutputStream(File.Create(fileFullPath));
        zipStream.SetLevel(9);
        
        for (int i = 0; i < datas.Count; ++i)
        {
            string name = datas[i].Key;
            byte[] buffer = datas[i].Value;
            ZipEntry entry = new ZipEntry(name);
            entry.DateTime = System.DateTime.Now;
            zipStream.PutNextEntry(entry);
            zipStream.Write(buffer, 0, buffer.Length);
        }

        zipStream.Flush();
        zipStream.Close();
    }

    public static WWW GetDiskFile(string fileFullPath)
    {
        if (Application.platform != RuntimePlatform.Android ||
            Application.isEditor)
        {
            fileFullPath = "file://" + fileFullPath;
        }
        return new WWW(fileFullPath);
    }

    /// <summary>
    /// Recursively copies files that match the search pattern type, overwriting existing ones. The
    /// folder tree is recreated under destFolder, even for subfolders with no matching files.
    /// </summary>
    public static void CopyFolder(string sourceFolder, string destFolder, string type)
    {
        if (!Directory.Exists(destFolder))
            Directory.CreateDirectory(destFolder);

        string[] datafiles = Directory.GetFiles(sourceFolder, type);

        foreach (string file in datafiles)
        {
            string filename = Path.GetFileName(file);
            string destination = Path.Combine(destFolder, filename);
            File.Copy(file, destination, true);
        }

        string[] childFolders = Directory.GetDirectories(sourceFolder);
        foreach (string folder in childFolders)
        {
            string foldername = Path.GetFileName(folder);
            string dest = Path.Combine(destFolder, foldername);
            CopyFolder(folder, dest, type);
        }
    }

    /// <summary>
    /// Deletes matching files in the top folder only. It keeps any file whose bare name, not full
    /// path, is in detach. A null detach deletes every match, like the other overload.
    /// </summary>
    public static void DelFiles(string sourceFolder, string type, List<string> detach)
    {
        if (!Directory.Exists(sourceFolder))
        {
            return;
        }

        string[] datafiles = Directory.GetFiles(sourceFolder, type);

        foreach (string file in datafiles)
        {
            string filename = Path.GetFileName(file);
            if(detach != null && detach.Contains(filename))
            {
                continue;
            }
            File.Delete(file);
        }
    }

    public static void DelFiles(string sourceFolder, string type)
    {
        if (!Directory.Exists(sourceFolder))
        {
            return;
        }

        string[] datafiles = Directory.GetFiles(sourceFolder, type);

        foreach (string file in datafiles)
        {
            File.Delete(file);
        }
    }

    public static void DelFile(string sourceFile)
    {
        if (File.Exists(sourceFile))
        {
            File.Delete(sourceFile);
        }
    }
}
