// Stand-in for the engine's UI components (UnityEngine.UI): plain values, kept within their ranges.
using System;

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		float current, max = 1;
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		public float value { get { return current; } set { current = Math.Clamp (value, 0, max); } }
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0, 1); } }
	}

	public class Text : Behaviour { public string text = ""; }

	public class Button : Behaviour { public bool interactable = true; }
}
