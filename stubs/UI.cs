// Stand-in for Unity's UI components (UnityEngine.UI.Image and Text): they hold what the game sets
// on them; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		Sprite overridden;

		public Sprite overrideSprite { get { return overridden ?? sprite; } set { overridden = value; } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
