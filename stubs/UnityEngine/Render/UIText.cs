// Stand-in for UnityEngine.UI.Text, Graphic, MaskableGraphic (Unity UI, not available here): holds the text.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
	}
}
