// A plain stand-in for Unity's UI: a label.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text { get; set; }
}
