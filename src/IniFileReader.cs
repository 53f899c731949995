using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MyLIB
{
	/// <summary>
	/// Reads an INI file written in UTF-8 (with or without a BOM): [section] lines and
	/// key=value lines; blank lines and lines starting with ';' or '#' are skipped. Section
	/// and key names are compared without regard to case.
	/// </summary>
	public class IniFileReader
	{
		private Dictionary<string, string> m_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public IniFileReader(string path)
		{
			string section = string.Empty;
			foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == ';' || line[0] == '#')
				{
					continue;
				}
				if (line[0] == '[' && line[line.Length - 1] == ']')
				{
					section = line.Substring(1, line.Length - 2).Trim();
					continue;
				}
				int eq = line.IndexOf('=');
				if (eq > 0)
				{
					m_Values[section + "\n" + line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			}
		}

		public string ReadString(string section, string key, string defaultValue)
		{
			string value;
			return m_Values.TryGetValue(section + "\n" + key, out value) ? value : defaultValue;
		}
	}
}
