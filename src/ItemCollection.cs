/*
 * Holds named records of five integers, parsed from rows separated by '+' whose fields are
 * separated by '|' and written back in the same format by ToString. Example:
 * "a|1|2|3|4|5+b|0|0|0|0|0" yields two items.
 */
using System;
using System.Collections.Generic;

public sealed class ItemCollection
{
	public ItemCollection()
	{
		items = new List<ItemEntry>();
	}
	
	public static ItemCollection Parse(string txt)
	{
		ItemCollection data = new ItemCollection();
		
		string[] rows = txt.Split(new char[]{'+'});
		
		foreach (string row in rows)
		{
			
			string[] cols = row.Split(new char[]{'|'});

			// A row without exactly six fields is skipped; a non-numeric field makes int.Parse
			// throw.
			if (cols.Length != 6)
				continue;

			data.items.Add(new ItemEntry{
			                   	name = cols[0],
			                   	aun = int.Parse(cols[1]),
			                   	auo = int.Parse(cols[2]),
			                   	aup = int.Parse(cols[3]),
			                   	auq = int.Parse(cols[4]),
			                   	aur = int.Parse(cols[5])
			                   });
		}
		
		return data;
	}
	
	/// <summary>
	/// Returns the first item whose name matches exactly (case-sensitive), or null.
	/// </summary>
	public ItemEntry FindItem(string txt)
	{
		foreach (ItemEntry func in items)
		{
			if (func.name == txt)
				return func;
		}
		return null;
	}
	
	public override string ToString()
	{
		List<string> args = new List<string>();
		foreach (ItemEntry func in items)
		{
			args.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}", func.name, func.aun, func.auo, func.aup, func.auq, func.aur));
		}
		return string.Join("+", args.ToArray());
	}
	
	public List<ItemEntry> items;
}
