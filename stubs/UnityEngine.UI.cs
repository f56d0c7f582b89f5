// Stand-in for Unity's UI components: each holds the one value the scripts set or read.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }
    public class Image : MonoBehaviour { public Sprite sprite; }
    public class Slider : MonoBehaviour { public float value; }

    public class Button : MonoBehaviour
    {
        public Animator animator { get { return GetComponent<Animator>(); } }
    }
}
