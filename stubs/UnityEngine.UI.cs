// Stand-in for Unity's UI module (UnityEngine.UI): an Image and a Text that print a line when what
// they show changes.
namespace UnityEngine.UI {

	public class Image : Component {
		Color _color = Color.white;
		float _fillAmount = 1;

		public Color color { get => _color; set => _color = Changed (_color, value, "color"); }
		public float fillAmount { get => _fillAmount; set => _fillAmount = Changed (_fillAmount, value, "fill"); }
	}

	public class Text : Component {
		string _text = "";

		public string text { get => _text; set => _text = Changed (_text, value, "text"); }
	}
}
