// Stand-in for Unity's UI (UnityEngine.UI): Image, Button and Text keep what the scripts set; a
// Button keeps the OnClick calls that the scene holds.
using System.Collections.Generic;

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
		/// <summary>The OnClick calls, as the scene keeps them: target script, method and optional argument.</summary>
		public readonly List<(MonoBehaviour target, string method, string argument)> onClick = new List<(MonoBehaviour, string, string)>();

		public Image image { get { return GetComponent<Image>(); } }

		public bool IsInteractable() { return interactable; }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
