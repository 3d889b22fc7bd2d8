// Stand-in for Unity's uGUI (UnityEngine.UI), the pointer interfaces (UnityEngine.EventSystems) and the namespaces the scripts only import.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Material material;
		public Color color = Color.white;
	}

	// The console stands for the screen: a new text is shown as "<object name>: <text>".
	public class Text : Graphic
	{
		string shown;
		public int fontSize = 14;
		public string text { get { return shown; } set { shown = Engine.Show(this, shown, value); } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	// Its onClick as a prefab wires it (no script reaches onClick): one persistent call to a public method of a
	// component on the same object.
	public class Button : Behaviour
	{
		internal MonoBehaviour onClickTarget;
		internal string onClickMethod;
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class InputField : Behaviour
	{
		Graphic wired;
		public string text = "";
		// As laid out by Unity: the "Placeholder" child, unless one is wired.
		public Graphic placeholder
		{
			get { return wired ?? transform.FindChild("Placeholder")?.GetComponent<Graphic>(); }
			set { wired = value; }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	internal class Imported { }
}

namespace DG.Tweening
{
	internal class Imported { }
}
