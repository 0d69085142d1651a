// Stand-in for Unity's UI, not Unity: the members that the scripts in src/ call.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Slider : Component {
		public float value;
		public float maxValue;
	}
}
