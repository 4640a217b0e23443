// Engine stand-in: plays the part of Unity's UI Text and Button (no drawing: a Text keeps its
// string, a Button its enabled state). Not Unity's code.
namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Button : Behaviour { }
}
