// Stands in for the game engine's UI components (UnityEngine.UI): they keep their values and do
// nothing more.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public override string ToString() => $"Text \"{text}\"";
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
        public override string ToString() => $"InputField \"{text}\"";
    }

    public class Dropdown : Behaviour
    {
        public Text captionText;
        /// <summary>The options the player may pick.</summary>
        public string[] options = new string[0];
        public override string ToString() => $"Dropdown \"{captionText?.text}\" of {string.Join(", ", options)}";
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
        public override string ToString() => "Button" + (interactable ? "" : " not interactable");
    }

    public class Image : Behaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1);
        public override string ToString() => $"Image {color}";
    }

    public class Scrollbar : Behaviour
    {
        public float value { get; set; }
        public override string ToString() => $"Scrollbar {value}";
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize { get; set; }
        public override string ToString() => $"GridLayoutGroup cellSize {cellSize}";
    }
}
