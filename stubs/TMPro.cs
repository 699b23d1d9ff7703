// Plain stand-in for TextMesh Pro: a label component that keeps the text it is given.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text;

        public void SetText(string text)
        {
            this.text = text;
        }
    }
}
