/*
 * Loads XML TextAssets from Resources through a shared instance created on first use with the base
 * folder "XML/". Each call returns a freshly parsed XmlDocument, or null when no asset is found.
 */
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

	
	public XmlDocument GetXmlDocumentFileName(string _fileName)
	{
		TextAsset textAsset = Resources.Load(mDefaultPath + _fileName, typeof(TextAsset)) as TextAsset;
		if(textAsset != null)
		{
			XmlDocument xmlDocument = new XmlDocument();
			// Clearing the resolver stops the parser from fetching external DTDs or entities.
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(textAsset.ToString());
			return xmlDocument;
		}
		else 
		{
			return null;
		}
	}
}
