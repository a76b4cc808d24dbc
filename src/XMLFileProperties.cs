/*
 * A Resources-loaded asset holding file entries, each an id with XMLEncrypto properties;
 * GetFileProperties finds one by id and prepares it before returning.
 */
using UnityEngine;
using XMLEncrypto;

[System.Serializable]
public sealed class XMLFileProperties : ScriptableObject
{
	static XMLFileProperties _instance;
	
	private static readonly string _path = "XMLEncrypto/";
				
	public static XMLFileProperties Asset
	{
		get
		{
			if(_instance == null)
			{
				// Loads "XMLEncrypto/XMLFileProperties"; if it is missing, _instance stays null
				// and the load is retried on each access.
				_instance = Resources.Load(_path + typeof(XMLFileProperties).ToString()) as XMLFileProperties;
			}
			return _instance;
		}
	}
	
	[SerializeField, HideInInspector] FileProperties[] fileProperties = new FileProperties[0];

	public FileProperties GetFileProperties(string id)
	{
		if(string.IsNullOrEmpty(id))
		{
			Debug.LogError(typeof(XMLFileProperties).ToString() + " - GetFileProperties(id): ID cannot be null or empty! Returning NULL");
			return null;
		}
		
		// The first entry whose ID matches wins; no match returns null.
		foreach(FileProperties fileProp in fileProperties)
		{
			if(fileProp.ID == id)
			{
				if(fileProp.XMLProperties.Type == null)
				{
					// Type is set only while still null, and the hide settings below are reset to
					// None on every lookup.
					fileProp.XMLProperties.SetType(System.Type.GetType(fileProp.XMLProperties.Script.name));
				}
				if(fileProp.XMLProperties.HideType != XMLEncrypto.XMLProperties.Hidden.None)
				{
					fileProp.XMLProperties.Hide = false;
					fileProp.XMLProperties.HideType = XMLEncrypto.XMLProperties.Hidden.None;
				}
				return fileProp;
			}
		}
		return null;
	}
}



[System.Serializable]
public sealed class FileProperties
{
	[SerializeField] string id;
	[SerializeField] XMLEncrypto.XMLProperties xmlProperties;
	
	public string ID
	{
		get{	return id;	}
	}
	
	public XMLEncrypto.XMLProperties XMLProperties
	{
		get{	return xmlProperties;	}
	}
}
