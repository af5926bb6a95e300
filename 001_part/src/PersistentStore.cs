using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The game's own saved data, kept apart from PlayerPrefs: one store per name, held in a plain
/// key=value text file named after the store, under the user's local application data (or the
/// current folder when there is none), so that it lasts from run to run. The file is read when
/// the store is asked for and its file changed since; a store whose file is absent is empty.
/// </summary>
public class PersistentStore {

	static Dictionary<string, PersistentStore> stores = new Dictionary<string, PersistentStore>();

	Dictionary<string, string> values = new Dictionary<string, string>();
	string path;
	DateTime loaded = DateTime.MinValue;

	PersistentStore(string storeName)
	{
		path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PersistentStore", storeName + ".txt");
	}

	/// <summary>Reads the file again when it changed since this store last read or wrote it (an absent file: empty).</summary>
	void Load()
	{
		DateTime stamp = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
		if (stamp == loaded)
			return;
		loaded = stamp;
		values.Clear();
		if (stamp == DateTime.MinValue)
			return;
		foreach (string line in File.ReadAllLines(path))
		{
			int eq = line.IndexOf('=');
			if (eq > 0)
				values[line.Substring(0, eq)] = line.Substring(eq + 1);
		}
	}

	public static PersistentStore GetInstance(string storeName)
	{
		PersistentStore store;
		if (!stores.TryGetValue(storeName, out store))
			stores[storeName] = store = new PersistentStore(storeName);
		store.Load();
		return store;
	}

	/// <summary>The stored number, or 0 when the key is unset or holds no number.</summary>
	public int GetInt(string key)
	{
		int value;
		return int.TryParse(GetString(key), out value) ? value : 0;
	}

	/// <summary>The stored text, or "" when the key is unset.</summary>
	public string GetString(string key)
	{
		string value;
		return values.TryGetValue(key, out value) ? value : "";
	}

	public void Set(string key, int value)
	{
		values[key] = value.ToString();
	}

	/// <summary>Writes the whole store to its file.</summary>
	public void Save()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> kv in values)
			lines.Add(kv.Key + "=" + kv.Value);
		File.WriteAllLines(path, lines);
		loaded = File.GetLastWriteTimeUtc(path);
	}
}
