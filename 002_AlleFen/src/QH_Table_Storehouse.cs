/*
 * Loads storehouse records of type QH_Data_Storehouse from the named file and indexes them by ID.
 * Initialize checks a header made of an Int32 row count, an Int32 column count and a code string
 * equal to FILE_MD5_CODE. It then skips two Int32s per column and reads the rows in sequence
 * through QH_Data_Storehouse.ReadMemory. CheckVersion performs only the header check. Contains,
 * GetElement, Count and Datas consult the dictionary from the latest Initialize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using AlleFen;

public class QH_Table_Storehouse : QH_Table_Base
{
    const string FILE_MD5_CODE = "0F379F52BFD9496AF3987B7E4BC9880E";
    string fileName = string.Empty;
    QHDictionary<int, QH_Data_Storehouse> m_dataArray = new QHDictionary<int, QH_Data_Storehouse>();

    public QH_Table_Storehouse(string fileName)
    {
        this.fileName = fileName;
    }

    public void CheckVersion()
    {
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream ms = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(ms);
        // Both counts are skipped so the reader lands on the code string.
        reader.ReadInt32();
        reader.ReadInt32();

        string md5Code = RuntimeCommon.ReadString(reader);
        if (md5Code != FILE_MD5_CODE) {
            throw new Exception("文件" + fileName + "版本验证失败");
        }
    }

    public void Initialize()
    {
        // Clear comes before any reading, while the new dictionary is assigned only after all rows
        // parse. An exception part-way leaves the field cleared.
        m_dataArray.Clear();
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream ms = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(ms);

        int count = reader.ReadInt32();
        int column = reader.ReadInt32();

        string md5Code = RuntimeCommon.ReadString(reader);
        if (md5Code != FILE_MD5_CODE) {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        int[] isSortArray = new int[column];
        int[] clientVersionArray = new int[column];
        Dictionary<int, QH_Data_Storehouse> dataArray = new Dictionary<int, QH_Data_Storehouse>();

        // Example: with 4 columns, 32 bytes of Int32 pairs are consumed here before the first
        // storehouse record.
        for (int i = 0; i < column; i++) {
            isSortArray[i] = reader.ReadInt32();
            clientVersionArray[i] = reader.ReadInt32();
        }

        for (int i = 0; i < count; i++) {
            QH_Data_Storehouse data = new QH_Data_Storehouse();
            data.ReadMemory(reader);
            // A repeated ID ends the load with an exception that includes the file name and the
            // ID.
            if (dataArray.ContainsKey(data.ID)) {
                throw new Exception("文件" + fileName + "有重复项 ID : " + data.ID);
            }
            dataArray.Add(data.ID, data);
        }
        m_dataArray = new QHDictionary<int, QH_Data_Storehouse>(dataArray);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    /// <summary>
    /// Gives null when the ID is absent.
    /// </summary>
    public QH_Data_Storehouse GetElement(int ID)
    {
        if (m_dataArray.ContainsKey(ID)) {
            return m_dataArray[ID];
        }
        return null;
    }

    public int Count()
    {
        return m_dataArray.Count;
    }

    public QHDictionary<int, QH_Data_Storehouse> Datas()
    {
        return m_dataArray;
    }
}
