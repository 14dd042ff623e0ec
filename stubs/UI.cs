// Stand-ins for UnityEngine.UI's Button, Text and Image: they hold what they would show.
namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
	}

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
}
