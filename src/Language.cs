/*
 * Loads UI strings from XML text assets in Resources, one asset per entry of Langs, each
 * deserialized into a Language object. LangApp holds the active language. setLanguage stores a
 * 1-based ID in Config and reloads LangApp, and getLangID looks texts up in it.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("Language")]
public class Language
{
	public static int ID = 0;
	/// <summary>
	/// Order matters: a stored ID n selects Langs[n-1], and ID 0 means follow the system language.
	/// </summary>
	public static string[] Langs = new string[]{
	"English","Arabic","Catalan","Chinese","ChineseTraditional","Croatian","Danish",
	"Dutch","Finnish","French","German","Greek","Indonesian","Italian","Japanese",
	"Korean","Malay","Norwegian","Polish","Portuguese","Romanian","Russian",
	"SerboCroatian","Spanish","Swedish","Thai","Turkish","Ukrainian","Vietnamese"};
	
	public static Font fontChinese = null;
	public static Font fontJapanese = null;
	public static Font fontKorean = null;
	public static Font fontThai = null;

#region attributes
	
	[XmlAttribute("name")]
	public string Name;
	
	[XmlArray("Texts"),XmlArrayItem("Text")]
	public Text[] Texts;
    
	public static Language LangApp = getCurrentLanguage();

#endregion

#region functions
	
	public static Language getCurrentLanguage()
	{
		ID = Config.getInt(ParamInt.Language);
		if(ID > 0)
		{
			return getLanguage(Langs[ID-1]);
		}
		
		// A system language that matches no entry leaves ID at 0 and loads Langs[0]. For example,
		// "French" matches Langs[9] and gives ID 10.
		string lang = Application.systemLanguage.ToString();
		for(int i=0; i<Langs.Length; i++)
		{
			if(Langs[i] == lang)
			{
				ID = i+1;
				return getLanguage(lang);
			}
		}
		return getLanguage(Langs[0]);
	}
	
	public static Language getLanguage(string lang)
	{
		TextAsset asset = Resources.Load<TextAsset>(lang);
		// A missing asset is logged and replaced by the first language's asset.
		if(asset == null)
		{
			Debug.LogError("getLanguage error: " + lang + " not found");
			asset = Resources.Load<TextAsset>(Langs[0]);
		}
		
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(Language));
		
		return xmlSerializer.Deserialize(new StringReader(asset.text)) as Language;
	}
	
	public static void setLanguage(int id)
	{
		// Values outside 0..Langs.Length reset to 0, which means the system language.
		if(id < 0 || id > Langs.Length)
		{
			id = 0;
		}
		Config.setInt(ParamInt.Language, id);
		
		LangApp = getCurrentLanguage();
	}
	
	public static string getLangID(string id)
	{
		foreach(Text txt in LangApp.Texts)
		{
			if(id == txt.ID)
			{
				return txt.Value;
			}
		}
		// The "Language" key falls back to the language's own name when the XML has no such text.
		// Unknown keys return an empty string.
		if(id == "Language")
		{
			return LangApp.Name;
		}
		Debug.LogError("getLangID: id = " + id + " not found"); 
		return string.Empty;
	}

#endregion

#region struct

	public class Text
	{
		[XmlAttribute("id")]
		public string ID;
		
		[XmlAttribute("value")]
		public string Value;
	}

#endregion
}
