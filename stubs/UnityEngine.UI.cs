// Stand-in for Unity's UI (UnityEngine.UI): Image, Button and Text keep what the scripts set.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public Sprite sprite;
		public Sprite overrideSprite;

		/// <summary>Held within 0..1, as Unity does.</summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		public Image image { get { return GetComponent<Image>(); } }

		public bool IsInteractable() { return interactable; }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
