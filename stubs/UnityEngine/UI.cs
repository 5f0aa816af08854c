// Stand-in for Unity's UI (not Unity): texts, images and buttons, with only the members that the
// game's scripts use, and the handlers that a scene wires to a button.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite;
		public Color color = Color.white;

		/// <summary>
		/// Stays within 0 and 1.
		/// </summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		/// <summary>
		/// What a click calls; onDown and onUp are what pressing and letting go of a held button call.
		/// </summary>
		public Action onClick, onDown, onUp;
	}
}
