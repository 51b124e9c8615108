// Working replacement for the Easy Save 2 package (ES2): each key's value is kept as a line of
// one file, ES2.txt in the working directory, so saved values survive a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public static class ES2
{
	const string file = "ES2.txt";

	static Dictionary<string, string> Read()
	{
		if (!File.Exists(file)) return new Dictionary<string, string>();
		return File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
	}

	static void Write(Dictionary<string, string> values)
	{
		File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
	}

	public static void Save<T>(T data, string identifier)
	{
		Dictionary<string, string> values = Read();
		values[identifier] = Convert.ToString(data, CultureInfo.InvariantCulture);
		Write(values);
	}

	public static T Load<T>(string identifier)
	{
		return (T)Convert.ChangeType(Read()[identifier], typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string identifier)
	{
		return Read().ContainsKey(identifier);
	}

	public static void Delete(string identifier)
	{
		Dictionary<string, string> values = Read();
		values.Remove(identifier);
		Write(values);
	}
}
