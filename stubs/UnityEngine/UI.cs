// Stand-in for Unity's UI (Canvas, and UnityEngine.UI's Text, Image, Button, Slider): the state the
// scripts set, which the start's text screen shows.
namespace UnityEngine {

    public class Canvas : Behaviour {
    }
}

namespace UnityEngine.UI {

    public class Text : Behaviour {
        public string text = "";
    }

    public class Image : Behaviour {
        public bool raycastTarget = true;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour {
        public bool interactable = true;
    }

    /// <summary>value is kept within 0..maxValue.</summary>
    public class Slider : Behaviour {

        [SerializeField]
        private float maxValueField = 1f;
        [SerializeField]
        private float valueField;

        public float maxValue {
            get { return maxValueField; }
            set {
                maxValueField = value;
                this.value = valueField;
            }
        }

        public float value {
            get { return valueField; }
            set { valueField = value < 0f ? 0f : (maxValueField < value ? maxValueField : value); }
        }
    }
}
