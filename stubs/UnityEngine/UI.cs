// Stands in for the Unity engine's UI: texts, images and buttons hold their values and draw nothing.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Color color = new Color (1, 1, 1, 1);
		public float fillAmount = 1;
	}

	public class Button : Behaviour {}
}
