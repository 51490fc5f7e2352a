// Working replacement for the PreviewLabs PlayerPrefs script: keys are kept in memory, read from
// PlayerPrefs.txt in Application.persistentDataPath on first use and written there by Flush.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		/// <summary>One "key=value" line a key.</summary>
		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int split = line.LastIndexOf('=');
						if (split > 0)
						{
							values[line.Substring(0, split)] = line.Substring(split + 1);
						}
					}
				}
			}
			return values;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value.ToString();
		}

		public static int GetInt(string key)
		{
			string value;
			return Values().TryGetValue(key, out value) ? int.Parse(value) : 0;
		}

		public static void SetBool(string key, bool value)
		{
			Values()[key] = value.ToString();
		}

		public static bool GetBool(string key)
		{
			string value;
			return Values().TryGetValue(key, out value) && bool.Parse(value);
		}

		public static void Flush()
		{
			File.WriteAllLines(FilePath, Values().Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
