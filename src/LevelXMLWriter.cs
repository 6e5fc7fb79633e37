/*
 * Builds a level-description XML document in memory and writes it to one file path. The
 * constructor either reuses an existing file's root element, emptied, or creates a new Level root.
 * Each Add method appends one child element with text subelements, in call order, and nothing
 * reaches disk until SaveXMLFile runs. Adding the same data twice appends duplicate elements.
 */
using System.Xml;
using System.IO;
using UnityEngine;

public class LevelXMLWriter {

	private string _filePath;
	private XmlDocument _xmlDoc;
	private XmlElement _elRoot;

	public LevelXMLWriter(string filePath)
	{
		_filePath = filePath;
		_xmlDoc = new XmlDocument();
		// With no resolver, external resources the loaded file refers to, such as a DTD, are not
		// fetched.
		_xmlDoc.XmlResolver = null;

		if (File.Exists(_filePath)) {
			_xmlDoc.Load(_filePath);
			_elRoot = _xmlDoc.DocumentElement;
			// RemoveAll drops every child and attribute of the old root but keeps its element
			// name, so the saved file starts fresh under whatever root the old file had.
			_elRoot.RemoveAll();
		}
		else
		{
			_elRoot = _xmlDoc.CreateElement("Level");
			_xmlDoc.AppendChild(_elRoot);
		}
	}
	
	public void SaveXMLFile()
	{
		// Overwrites the file at the constructor's path with the whole in-memory document.
		_xmlDoc.Save(_filePath);
	}
	
	public void AddXMLElement(string levelName, string info1, string info2, string info3)
	{
		XmlElement childrenRoot = _xmlDoc.CreateElement("LevelData");
		_elRoot.AppendChild(childrenRoot);
		
		XmlElement elChild;
		
		elChild = _xmlDoc.CreateElement("name");
		elChild.InnerText = levelName;
		childrenRoot.AppendChild(elChild);
		
		elChild = _xmlDoc.CreateElement("info1");
		elChild.InnerText = info1;
		childrenRoot.AppendChild(elChild);

		elChild = _xmlDoc.CreateElement("info2");
		elChild.InnerText = info2;
		childrenRoot.AppendChild(elChild);
		
		elChild = _xmlDoc.CreateElement("info3");
		elChild.InnerText = info3;
		childrenRoot.AppendChild(elChild);
	}
	
	public void AddXMLTargets(int orange, int apple, int banana, float time1, float time2, float time3)
	{
		XmlElement childrenRoot = _xmlDoc.CreateElement("targets");
		_elRoot.AppendChild(childrenRoot);
		
		XmlElement elChild;
		
		elChild = _xmlDoc.CreateElement("orange");
		elChild.InnerText = orange.ToString();
		childrenRoot.AppendChild(elChild);
		
		elChild = _xmlDoc.CreateElement("apple");
		elChild.InnerText = apple.ToString();
		childrenRoot.AppendChild(elChild);

		elChild = _xmlDoc.CreateElement("banana");
		elChild.InnerText = banana.ToString();
		childrenRoot.AppendChild(elChild);
		
		elChild = _xmlDoc.CreateElement("time1");
		// Floats use the current culture's format, so 1.5 is written as 1,5 where the decimal
		// separator is a comma.
		elChild.InnerText = time1.ToString();
		childrenRoot.AppendChild(elChild);

		elChild = _xmlDoc.CreateElement("time2");
		elChild.InnerText = time2.ToString();
		childrenRoot.AppendChild(elChild);
		
		elChild = _xmlDoc.CreateElement("time3");
		elChild.InnerText = time3.ToString();
		childrenRoot.AppendChild(elChild);
		
	}
	
	public void AddXMLTransform(Transform tr, string childName)
	{
	}
	
	public void AddXMLElementBlock(Transform trBlock, string childName)
	{
		
		// childName becomes the element name, so it must be a valid XML name or CreateElement
		// throws.
		XmlElement childrenRoot = _xmlDoc.CreateElement(childName);
		_elRoot.AppendChild(childrenRoot);
		
		XmlElement elChild;
		
		elChild = _xmlDoc.CreateElement("name");
		elChild.InnerText = trBlock.gameObject.name;
		childrenRoot.AppendChild(elChild);

		
		elChild = _xmlDoc.CreateElement("x");
		// Coordinates are relative to the block's parent transform, not world space.
		elChild.InnerText = trBlock.localPosition.x.ToString();
		childrenRoot.AppendChild(elChild);

		elChild = _xmlDoc.CreateElement("y");
		elChild.InnerText = trBlock.localPosition.y.ToString();
		childrenRoot.AppendChild(elChild);
		
		elChild = _xmlDoc.CreateElement("z");
		elChild.InnerText = trBlock.localPosition.z.ToString();
		childrenRoot.AppendChild(elChild);
		
	}
}
