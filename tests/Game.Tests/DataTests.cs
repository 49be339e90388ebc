/*
 * Checks how the game's data tables and resource data are loaded. It tests binary tables zipped
 * into a temporary folder, tab-separated text tables handed to the table manager, and the player
 * resource data with its updates and clear. Each test gets its own folder holding a Tables
 * directory, and the constructor points RuntimeCommon._localPath at that folder.
 * WriteGMCommandTable must run before a table is constructed and initialised, because the reader
 * looks for the file under that path.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using soldaNia.mProject.gameServer.protos;
using Xunit;

public class DataTests : IDisposable
{
	private readonly string root = Path.Combine(Path.GetTempPath(), "datatests_" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Read before the constructor overwrites the path, so Dispose can restore it for code run
	/// after this test.
	/// </summary>
	private readonly string oldPath = RuntimeCommon._localPath;

	public DataTests()
	{
		Directory.CreateDirectory(Path.Combine(root, "Tables"));
		RuntimeCommon._localPath = root;
	}

	public void Dispose()
	{
		RuntimeCommon._localPath = oldPath;
		Directory.Delete(root, true);
	}

	/// <summary>
	/// Writes the UTF-8 byte count, not the character count, and then the bytes; for example,
	/// "name3" becomes the int 5 followed by five bytes.
	/// </summary>
	private static void WriteString(BinaryWriter w, string s)
	{
		byte[] b = Encoding.UTF8.GetBytes(s);
		w.Write(b.Length);
		w.Write(b);
	}

	// The layout the table readers expect: row count, index count, version code, index pairs, rows;
	// zipped into Tables/<name>.txt.
	private void WriteGMCommandTable(string code, params int[] ids)
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		w.Write(ids.Length);
		w.Write(ids.Length);
		WriteString(w, code);
		for (int i = 0; i < ids.Length; i++)
		{
			// Each index pair is an id and its row position; ids 3 and 7 give the pairs (3,0) and
			// (7,1).
			w.Write(ids[i]);
			w.Write(i);
		}
		foreach (int id in ids)
		{
			w.Write(id);
			WriteString(w, "name" + id);
			WriteString(w, "additem " + id);
			w.Write(1);
			w.Write(id);
		}
		byte[] data = ms.ToArray();
		using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(root, "Tables", "GMCommand.txt"))))
		{
			ZipEntry entry = new ZipEntry("GMCommand");
			entry.Size = data.Length;
			zip.PutNextEntry(entry);
			zip.Write(data, 0, data.Length);
		}
	}

	private static string Code()
	{
		// The constant is non-public, so it is read through reflection, and it is a const, so its
		// raw constant value is taken.
		return (string)typeof(QH_Table_GMCommand).GetField("FILE_MD5_CODE", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
	}

	[Fact]
	public void TableReadsRowsOfTheRightVersion()
	{
		WriteGMCommandTable(Code(), 3, 7);
		QH_Table_GMCommand table = new QH_Table_GMCommand("GMCommand");
		table.Initialize();
		Assert.Equal(2, table.Count());
		Assert.Equal("additem 7", table.GetElement(7).CommandStr);
		// An id with no row returns null rather than throwing.
		Assert.Null(table.GetElement(4));
	}

	[Fact]
	public void TableWithWrongVersionCodeThrows()
	{
		WriteGMCommandTable("0123456789ABCDEF0123456789ABCDEF", 3);
		QH_Table_GMCommand table = new QH_Table_GMCommand("GMCommand");
		Assert.Throws<Exception>(() => table.CheckVersion());
		Assert.Throws<Exception>(() => table.Initialize());
		// A failed Initialize leaves the table with no rows.
		Assert.Equal(0, table.Count());
	}

	[Fact]
	public void TableWithRepeatedIdThrowsAndStaysEmpty()
	{
		// A repeated id 5 fails the load, and the error message names that id.
		WriteGMCommandTable(Code(), 5, 5);
		QH_Table_GMCommand table = new QH_Table_GMCommand("GMCommand");
		Exception e = Assert.Throws<Exception>(() => table.Initialize());
		Assert.Contains("5", e.Message);
		Assert.Equal(0, table.Count());
	}

	// A battle request carries its tables as text: column names, then one row per id.
	[Fact]
	public void TablesHandedOverAsTextFillTheRowFields()
	{
		AlleFen.QHDictionary<string, AlleFen.Tab.QHTabTable> tabs = new AlleFen.QHDictionary<string, AlleFen.Tab.QHTabTable>();
		// The first line names the columns, and the BaseCommand cell "1,2" becomes the int array
		// {1, 2}.
		tabs.Add("GMCommand", new AlleFen.Tab.QHTabTable("GMCommand", "ID\tName\tCommandStr\tBaseCommand\r\n4\tgold\tadd 1\t1,2\r\n"));
		TableManager manager = new TableManager();
		manager.Initialize(tabs);
		QH_Data_GMCommand row = manager.TableGMCommand.GetElement(4);
		Assert.Equal("add 1", row.CommandStr);
		Assert.Equal(new[] { 1, 2 }, row.BaseCommand);
		// Two rows with id 4 make the text load throw.
		tabs["GMCommand"] = new AlleFen.Tab.QHTabTable("GMCommand", "ID\tName\n4\ta\n4\tb");
		Assert.Throws<AlleFen.Tab.TabErrorException>(() => new TableManager().Initialize(tabs));
	}

	// The city screen shows money and stamina from the resource message; an update names only the
	// resources that changed, and logout (Clear) forgets them.
	[Fact]
	public void ResourceMessageUpdatesOnlyTheResourcesItNamesAndClearForgetsThem()
	{
		DataManager dm = DataManager.Instance;
		// DataManager is a shared singleton, so it is cleared first so that no earlier resources
		// remain.
		dm.Clear();
		Sm_ResourcePoint first = new Sm_ResourcePoint();
		first.items.Add(new Sm_ResourcePointItem { itemId = 1, count = 500 });
		first.items.Add(new Sm_ResourcePointItem { itemId = 3, count = 40 });
		dm.data_playerResource.SetData(first);
		Sm_ResourcePoint second = new Sm_ResourcePoint();
		second.items.Add(new Sm_ResourcePointItem { itemId = 3, count = 39 });
		// The second message names only resource 3, so money keeps its 500 and stamina drops from
		// 40 to 39.
		dm.data_playerResource.SetData(second);

		Assert.True(dm.data_playerResource.isInitialize);
		Assert.Equal(500, dm.data_playerResource.GetResourceNum(RESOURCE_TYPE.MONEY));
		Assert.Equal(39, dm.data_playerResource.GetResourceNum(SData_PlayerResource.RESOURCE_DATA_ID.STAMINA));
		Assert.Equal(0, dm.data_playerResource.GetResourceNum(RESOURCE_TYPE.VIPMONEY));

		dm.Clear();
		Assert.False(dm.data_playerResource.isInitialize);
		Assert.Equal(0, dm.data_playerResource.GetResourceNum(1));
	}
}
