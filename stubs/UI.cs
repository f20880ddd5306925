// Stand-in for Unity's UI package (UnityEngine.UI): the fields of its Button, Image and Text that the
// scripts read and write. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Image : Component
	{
		public Color color = new Color(1f, 1f, 1f);
		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text = "";
	}
}
