// A plain stand-in for Unity's UI package: the slider's value and the image's sprite, nothing drawn.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}
