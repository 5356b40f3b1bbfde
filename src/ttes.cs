/*
 * Writes the XmlizedString field to a file named outttt, relative to the current directory and
 * replacing any earlier file, and decodes UTF-8 bytes into a string.
 */
using UnityEngine;
using System.Text;
using System.IO;
using System.Xml.Serialization;

public class ttes : MonoBehaviour {
	private string XmlizedString;
	// Use this for initialization
	void Start () {
	}
	private void CreateXML()
	{ 
		StreamWriter writer;
		FileInfo t = new FileInfo("outttt");
		// An existing file is deleted before CreateText makes a new, empty one.
		if(!t.Exists)
		{ 
			writer = t.CreateText();
		} 
		else
		{ 
			t.Delete();
			writer = t.CreateText();
		} 
		writer.Write(XmlizedString); 
		
		writer.Close();
		Debug.Log("File written.");
		
	}
	private string UTF8ByteArrayToString(byte[] characters)
	{      
		UTF8Encoding encoding = new UTF8Encoding();
		string constructedString = encoding.GetString(characters);
		return (constructedString);
	}}
