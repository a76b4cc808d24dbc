// Stand-in for the XMLEncrypto library's per-file settings: which type is saved (from the script
// asset's name) and under which file name; hiding is kept only as settings, nothing is hidden.
using System;

namespace XMLEncrypto
{
	[Serializable]
	public class XMLProperties {
		public enum Hidden { None }

		public UnityEngine.Object Script;
		public string FileName;
		public bool Hide;
		public Hidden HideType;

		[NonSerialized] Type type;

		public Type Type {
			get { return type; }
		}

		public void SetType(Type type) {
			this.type = type;
		}
	}
}
