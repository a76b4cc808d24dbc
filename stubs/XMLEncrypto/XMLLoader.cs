// Stand-in for the XMLEncrypto library's loader: reads and writes plain, unencrypted XML with
// XmlSerializer at Application.persistentDataPath/FileName.
using System;
using System.IO;
using System.Xml.Serialization;

namespace XMLEncrypto
{
	public static class XMLLoader {
		// Returns the object read from the file, or data as given when there is no file or it
		// cannot be read.
		public static object LoadData(XMLProperties properties, object data, bool debug) {
			try {
				string path = FilePath(properties, debug);
				if (!File.Exists(path)) {
					return data;
				}
				XmlSerializer serializer = new XmlSerializer(properties.Type);
				using (FileStream stream = File.OpenRead(path)) {
					return serializer.Deserialize(stream);
				}
			} catch (Exception e) when (IsFileError(e)) {
				UnityEngine.Debug.Log("XMLLoader: could not load " + properties.FileName + ": " + e.Message);
				return data;
			}
		}

		// Returns false when the data cannot be serialized or the file cannot be written.
		public static bool SaveData(XMLProperties properties, object data, bool debug) {
			try {
				string path = FilePath(properties, debug);
				XmlSerializer serializer = new XmlSerializer(properties.Type);
				using (MemoryStream buffer = new MemoryStream()) {
					// Serialized fully before the file is touched, so a failure leaves the old file.
					serializer.Serialize(buffer, data);
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.WriteAllBytes(path, buffer.ToArray());
				}
				return true;
			} catch (Exception e) when (IsFileError(e)) {
				UnityEngine.Debug.Log("XMLLoader: could not save " + properties.FileName + ": " + e.Message);
				return false;
			}
		}

		static string FilePath(XMLProperties properties, bool debug) {
			string path = Path.Combine(UnityEngine.Application.persistentDataPath, properties.FileName);
			if (debug) {
				UnityEngine.Debug.Log("XMLLoader: " + path);
			}
			return path;
		}

		static bool IsFileError(Exception e) {
			return e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException
				|| e is ArgumentException || e is NotSupportedException;
		}
	}
}
