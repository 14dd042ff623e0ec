// Stand-in for TextMeshPro's 3D text: it holds its text and alpha.
namespace TMPro
{
	public class TextMeshPro : UnityEngine.Component
	{
		public string text = "";
		public float alpha = 1;
	}
}
