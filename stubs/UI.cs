// Stand-in for the Unity engine's UI: only what src/ and the example use, under Unity's names.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
        public bool readOnly;
        public Text textComponent;
    }
}
