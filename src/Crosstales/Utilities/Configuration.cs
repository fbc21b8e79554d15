using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Crosstales.Enums;
using UnityEngine;

namespace Crosstales.Utilities
{
	/// <summary>
	/// Key/value settings from a resource or a file under the persistent data path; Save writes the file.
	/// </summary>
	public class Configuration
	{
		#region Properties

		public Dictionary<string, ObscuredString> Entries { get; set; }

		public string Filename { get; set; } = "config.ini";

		public DataSource DataSource { get; set; }

		public DataFormat DataFormat { get; set; }

		/// <summary>
		/// Kept for its callers: values are read and written as they stand.
		/// </summary>
		public bool Obfuscated { get; set; }

		private string path => Path.Combine(Application.persistentDataPath, Filename);

		private char separator => DataFormat == DataFormat.CSV ? ',' : '=';

		#endregion


		#region Public methods

		/// <summary>
		/// A missing or empty source leaves Entries empty.
		/// </summary>
		public virtual void Load()
		{
			string text = DataSource == DataSource.RESOURCE ? (Resources.Load(Filename) as TextAsset)?.text : File.Exists(path) ? File.ReadAllText(path) : null;

			Entries = new Dictionary<string, ObscuredString>();
			foreach (string line in (text ?? "").Split('\n'))
			{
				int index = line.IndexOf(separator);
				if (index > 0)
				{
					Entries[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
				}
			}
		}

		public void Save()
		{
			File.WriteAllLines(path, Entries.Select(entry => entry.Key + separator + entry.Value));
		}

		public string GetValue(string key)
		{
			return Entries.TryGetValue(key, out ObscuredString value) ? value : null;
		}

		public float GetValueAsFloat(string key)
		{
			return float.Parse(GetValue(key), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Stores numbers and dates culture-invariant, so GetValueAsFloat reads back what was set.
		/// </summary>
		public void SetValue(string key, IFormattable value)
		{
			Entries[key] = value.ToString(null, CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
