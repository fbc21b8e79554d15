/*
 * Looks up texts whose keys carry the language name as a prefix, so GetText("title") in English
 * asks for "English.title". Load must run before any GetText, because the entries exist only after
 * it.
 */
using Crosstales.Enums;
using UnityEngine;

namespace Crosstales.Utilities
{
	/// <summary>
	/// Texts from the resource "Localization", one Language.key=text line each.
	/// </summary>
	public class Localizer
	{
		private readonly Configuration texts = new Configuration { DataSource = DataSource.RESOURCE, Filename = "Localization" };

		public SystemLanguage CurrentLanguage { get; set; } = Application.systemLanguage;

		public void Load()
		{
			texts.Load();
		}

		public string GetText(string key)
		{
			return GetText(key, CurrentLanguage);
		}

		public string GetText(string key, SystemLanguage language)
		{
			return texts.GetValue(language + "." + key);
		}
	}
}
