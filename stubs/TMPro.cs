// Stand-in for TextMeshPro: only what src/ and the example use, under its names.
namespace TMPro
{
    public class TMP_InputField : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }
}
