// Stand-in for the I2 Localization plug-in (I2.Loc), written from its callers: a LanguageSource
// holds languages and terms as a scene component does and outlives scene loads, LocalizationManager
// reads the sources and re-translates every Localize when the language changes, and Localize sets
// its Text from its term, with MainTranslation open to its callback in between.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	[Serializable]
	public class TermData
	{
		public string Term;
		public string[] Languages;
	}

	public class LanguageSource : MonoBehaviour
	{
		public List<string> mLanguages = new List<string>();
		public List<TermData> mTerms = new List<TermData>();

		void Awake()
		{
			// A source already kept from an earlier scene stands for this one.
			if (LocalizationManager.Sources.Any(s => s && s != this && s.name == name))
			{
				Destroy(gameObject);
				return;
			}
			DontDestroyOnLoad(gameObject);
			LocalizationManager.Sources.Add(this);
		}

		void OnDestroy() { LocalizationManager.Sources.Remove(this); }

		public string GetTranslation(string term, string language)
		{
			TermData data = mTerms.FirstOrDefault(t => t.Term == term);
			int index = mLanguages.IndexOf(language);
			return data == null || index < 0 || index >= data.Languages.Length ? null : data.Languages[index];
		}
	}

	public static class LocalizationManager
	{
		internal static List<LanguageSource> Sources = new List<LanguageSource>();
		static string _currentLanguage;

		public static List<string> GetAllLanguages() => Sources.Where(s => s).SelectMany(s => s.mLanguages).Distinct().ToList();

		/// <summary>The language the player chose; at first the system's, else the first one known.</summary>
		public static string CurrentLanguage
		{
			get
			{
				List<string> all = GetAllLanguages();
				if (_currentLanguage == null || !all.Contains(_currentLanguage))
					_currentLanguage = all.Contains(Application.systemLanguage.ToString()) ? Application.systemLanguage.ToString() : all.FirstOrDefault();
				return _currentLanguage;
			}
			set
			{
				if (_currentLanguage == value) return;
				_currentLanguage = value;
				foreach (Localize l in UnityEngine.Object.FindObjectsOfType<Localize>()) l.OnLocalize();
			}
		}

		public static bool HasLanguage(string Language, bool exactMatch = true, bool allowDiscartingRegion = true)
		{
			foreach (string l in GetAllLanguages())
			{
				if (l == Language || !exactMatch && string.Equals(l, Language, StringComparison.OrdinalIgnoreCase)) return true;
				if (allowDiscartingRegion && WithoutRegion(l) == WithoutRegion(Language)) return true;
			}
			return false;
		}
		static string WithoutRegion(string language)
		{
			int i = language.IndexOfAny(new[] { '(', '[' });
			return (i < 0 ? language : language.Substring(0, i)).Trim();
		}

		public static string GetTermTranslation(string Term)
		{
			string language = CurrentLanguage;
			return Sources.Where(s => s).Select(s => s.GetTranslation(Term, language)).FirstOrDefault(t => t != null);
		}
	}

	public class Localize : MonoBehaviour
	{
		public string Term;
		public EventCallback LocalizeCallBack = new EventCallback();
		public static string MainTranslation;

		void OnEnable() { OnLocalize(); }

		public void OnLocalize()
		{
			MainTranslation = LocalizationManager.GetTermTranslation(Term);
			LocalizeCallBack.Execute(this);
			Text text = GetComponent<Text>();
			if (text != null && MainTranslation != null) text.text = MainTranslation;
		}
	}
}
