// Stand-in for Unity's UI components: each keeps its state only, there is no canvas to draw on.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour {
		public Color color = Color.white;
	}
	public class Text : Graphic {
		public string text;
		public int fontSize = 14;
	}
	public class Image : Graphic {
		public Sprite sprite;
	}
	public class Selectable : Behaviour {
		public bool interactable = true;
	}
	public class Button : Selectable { }
	public class Toggle : Selectable {
		public bool isOn;
	}
	/// <summary>Keeps its value between minValue and maxValue, as Unity's does.</summary>
	public class Slider : Selectable {
		float _value, _max = 1;
		public float minValue;
		public float maxValue { get { return _max; } set { _max = value; this.value = _value; } }
		public float value { get { return _value; } set { _value = value < minValue ? minValue : value > _max ? _max : value; } }
	}
}
