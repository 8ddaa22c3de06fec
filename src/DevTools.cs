/*
 * Static helpers for XML data: reading text assets from a Resources subfolder, turning objects
 * into XML and back, copying simple fields between objects, and writing or deleting files under
 * the project's data path. Read and write failures are logged and swallowed, while serialization
 * errors reach the caller.
 */
using System;
using System.IO;

using UnityEngine;

using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Reflection;

/// <summary>
/// 需要把xml放到路径里来读取，不能像图片那样任意放
/// 只能放在资源的
/// </summary>
public class DevTools
{
	private static string xmlPath = "Data/";
	
	private static string xml = "xml";
	private static string slash = "/";
	
	
	public static string readFileXml(string fileName)
	{
		try
		{
			string path = xmlPath + fileName;
			TextAsset textAsset = (TextAsset)Resources.Load(path, typeof(TextAsset));
			// A missing asset makes textAsset null, so this line throws, and the catch logs the
			// error and returns null.
			return textAsset.text;
		}
		catch(Exception ex)
		{
			UnityEngine.Debug.Log(ex);
		}
		return null;
	}
	
	public static object Deserialize(string xml, Type type)
	{
		XmlSerializer serializer = new XmlSerializer(type);
		using(StringReader reader = new StringReader(xml))
		{
			XmlTextReader xmlReader = new XmlTextReader(reader);
			// Without a resolver, external resources named in the XML are not fetched while
			// reading.
			xmlReader.XmlResolver = null;
			object obj = serializer.Deserialize(xmlReader);
			return obj;
		}
	}
	
	public static String Serializer(object obj)
	{
		XmlSerializer serializer = new XmlSerializer(obj.GetType());
		using(MemoryStream memoryStream = new MemoryStream())
		{
			using(XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8))
			{
				xmlTextWriter.Formatting = Formatting.Indented;
				serializer.Serialize(xmlTextWriter, obj);
				// Rewinds before reading, since serializing leaves the position at the end.
				memoryStream.Seek(0, SeekOrigin.Begin);
				using(StreamReader reader = new StreamReader(memoryStream, Encoding.UTF8))
				{
					String text = reader.ReadToEnd();
					xmlTextWriter.Close();
					memoryStream.Close();
					
					return text;
				}
			}
		}
	}

    public static T copy<T>(object old, T newOne)
    {
        // Primitive fields and fields whose type name contains "string" are read through old's
        // type and set on newOne, which must have the same fields; other fields in newOne are left
        // as they are.
        FieldInfo[] olds = old.GetType().GetFields();
        foreach (FieldInfo fi in olds)
        {
            if (fi.FieldType.IsPrimitive || fi.FieldType.Name.ToLower().Contains("string"))
            {
                fi.SetValue(newOne, fi.GetValue(old));
            }
        }
        return newOne;
    }

	public static void deleteFile(string fileName)
	{
		string file = Application.dataPath + slash + fileName;
		if(File.Exists(file))
		{
			File.Delete(file);
		}
	}
	
	public static void writeFileXml(string context, string fileName)
	{
		try
		{
            string file = Application.dataPath + "/Resources/Data" + slash + fileName;
			using(FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				using(StreamWriter stream = new StreamWriter(fs))
				{
					stream.Flush();
					
					stream.BaseStream.Seek(0, SeekOrigin.Begin);
					stream.Write(context);
					stream.Flush();
					stream.Close();
				}
			}
		}
		catch(Exception e)
		{
			UnityEngine.Debug.LogWarning(e);	
		}
	}
}
