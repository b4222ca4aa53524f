// Stand-in for Unity's uGUI components (Unity is not on these machines): a Text prints its text
// when it changes, an Image its sprite; a button is pressed by calling the method it is wired to.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		string shown = "";
		public string text
		{
			get => shown;
			set
			{
				if (value != shown) Engine.Print($"{gameObject.name}: {value}");
				shown = value ?? "";
			}
		}
	}

	public class Image : MonoBehaviour
	{
		Sprite shown;
		public float fillAmount = 1;
		public Sprite sprite
		{
			get => shown;
			set => shown = Engine.Show(this, shown, value);
		}
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	/// <summary>Typed text also shows in its textComponent, as Unity shows it.</summary>
	public class InputField : MonoBehaviour
	{
		public Text textComponent;
		string typed = "";
		public string text
		{
			get => typed;
			set
			{
				typed = value;
				if (textComponent != null) textComponent.text = value;
			}
		}
	}
}
