// Stand-in for the game engine's UI module: images keep enabled, fillAmount (0..1) and the alpha
// they cross-fade to; buttons and canvases are plain components.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		float from = 1, to = 1, start, duration;
		// The alpha now, part way along the last CrossFadeAlpha.
		public float alpha { get { return duration <= 0 || Time.time >= start + duration ? to : from + (to - from) * (Time.time - start) / duration; } }
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
			from = this.alpha; to = alpha; start = Time.time; this.duration = duration;
		}
	}

	public class Image : Graphic
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
	}

	public class Button : Behaviour { }
	public class Canvas : Behaviour { }
}
