/*
 * Loads a named dictionary of localized UI values from a per-language resx file and copies its
 * "Text" entries onto matching child controls. One instance is shared through a static field, set
 * by the constructor or created lazily from the application resources path and the current culture
 * short name.
 */
namespace Welvitor.OfficeAddin.Net.UI
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Resources;
	using System.Windows.Forms;

	using Welvitor.OfficeAddin.Net.Common.Utils;

	[Serializable]
	public class ResxManager
	{
		[System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed. Suppression is OK here.")]
		private const string UIResourcesFile = "Welvitor.OfficeAddin.Net.UI.resx";
		/// <summary>
		/// Each constructor call replaces this shared instance, so the last one built is what
		/// Current returns.
		/// </summary>
		private static ResxManager instance;
		private readonly string resourcesDir;

		public ResxManager(string resourcesBaseDir, string lang)
		{
			// For base "C:\res" and lang "en", the resx file is read from "C:\res\en".
			this.resourcesDir = Path.Combine(resourcesBaseDir, lang);
			instance = this;
		}

		public static ResxManager Current
		{
			get
			{
				if (instance == null)
				{
					instance = new ResxManager(WelvitorAppData.ApplicationResourcesPath, CultureHelper.CurrentCultureShortName);
				}

				return instance;
			}
		}

		public Dictionary<string, object> LoadResourcesFromResX(string baseName)
		{
			Dictionary<string, object> result = new Dictionary<string, object>();

			// Any exception, such as a missing file or an entry value of another type, leaves the
			// result as an empty dictionary.
			try
			{
				using (ResXResourceReader reader = new ResXResourceReader(Path.Combine(this.resourcesDir, UIResourcesFile)))
				{
					foreach (System.Collections.DictionaryEntry entry in reader)
					{
						if (entry.Key.Equals(baseName))
						{
							result = (Dictionary<string, object>)entry.Value;
							break;
						}
					}

					reader.Close();
				}
			}
			catch (Exception)
			{
			}

			return result;
		}

		public void ApplyResources(Control component, Dictionary<string, object> resources)
		{
			string name;
			string property;

			foreach (KeyValuePair<string, object> item in resources)
			{
				// A key such as "okButton.Text" yields the name "okButton" and the property
				// "Text".
				name = item.Key.Split('.')[0];
				property = item.Key.Split('.')[1];

				if (!name.StartsWith(">>") && "Text".Equals(property))
				{
					Control control = component.Controls[name];

					if (control != null)
					{
						try
						{
							PropertyInfo pi = control.GetType().GetProperty(property);
							if (pi != null)
							{
								pi.SetValue(control, item.Value, null);
							}
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}
	}
}
