// Small replacement for Easy Save 2: values kept by tag in files under Application.persistentDataPath.
// A path "file?tag=name" keeps one value under that tag; a path without "?tag=" holds one value.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
	public static void Save<T>(T param, string path)
	{
		Dictionary<string, string> values = read(path, out string file, out string tag);
		values[tag] = Convert.ToString(param, CultureInfo.InvariantCulture);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(file, JsonSerializer.Serialize(values));
	}

	public static T Load<T>(string path)
	{
		return (T)Convert.ChangeType(read(path, out string file, out string tag)[tag], typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string path)
	{
		return read(path, out string file, out string tag).ContainsKey(tag);
	}

	static Dictionary<string, string> read(string path, out string file, out string tag)
	{
		int at = path.IndexOf("?tag=");
		tag = at < 0 ? string.Empty : path.Substring(at + 5);
		file = Path.Combine(Application.persistentDataPath, at < 0 ? path : path.Substring(0, at));
		return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
	}
}
