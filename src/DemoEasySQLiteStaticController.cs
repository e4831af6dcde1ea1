using UnityEngine;
using System.IO;
using SimpleJSON;

/// <summary>
/// The question store. Each table is a question set, the file "table.json" that DocumentClass
/// keeps in Application.persistentDataPath.
/// </summary>
public class DemoEasySQLiteStaticController
{
	public static DemoEasySQLiteStaticController _obj = new DemoEasySQLiteStaticController();

	public class Item
	{
		public string Q, A, B, C, D, ANS;
	}

	JSONNode ReadTable(string table)
	{
		string path = Application.persistentDataPath + "/" + table + ".json";
		return JSON.Parse(File.Exists(path) ? File.ReadAllText(path) : string.Empty);
	}

	public int TotalQueInTable(string table)
	{
		return ReadTable(table).Count;
	}

	public Item GetQuestionData(int index, string table)
	{
		JSONNode question = ReadTable(table)[index];
		return new Item { Q = question["Q"].Value, A = question["A"].Value, B = question["B"].Value, C = question["C"].Value, D = question["D"].Value, ANS = question["ANS"].Value };
	}
}
