using System.Xml;
using UnityEngine;


public class csXMLParserManager
{
	private string mDefaultPath = string.Empty;
	public static csXMLParserManager _instance;
	


	public csXMLParserManager(string _defaultXMLPath)
	{
		mDefaultPath = _defaultXMLPath;
	}
	public static csXMLParserManager GetInstance()
	{
		if(_instance == null)
		{
			_instance = new csXMLParserManager("XML/");
		}
		return _instance;
	}

	
	/// <summary>
	/// Loads Resources/XML/ plus the name, without extension; returns null if absent.
	/// </summary>
	public XmlDocument GetXmlDocumentFileName(string _fileName)
	{
		TextAsset _ta = Resources.Load(mDefaultPath + _fileName, typeof(TextAsset)) as TextAsset;
		if(_ta != null)
		{
			XmlDocument _xdl = new XmlDocument();
			// A null resolver stops external entities and DTDs being fetched.
			_xdl.XmlResolver = null;
			_xdl.LoadXml(_ta.ToString());
			return _xdl;
		}
		else 
		{
			return null;
		}
	}
}
