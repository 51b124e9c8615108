// Stand-in for Unity UI (UnityEngine.UI): a Text label and a Slider, holding their values only.
// Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}
