// Stand-in for UnityEngine.UI's Image and Text: nothing is drawn, they keep what they are given.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f);

		public Sprite sprite { get; set; }
	}

	public class Text : Component
	{
		public string text { get; set; } = string.Empty;

		public Color color { get; set; } = new Color(1f, 1f, 1f);
	}
}
