// Stand-in for Unity's UI (UnityEngine.UI): text, images, buttons and input fields as plain state,
// with nothing drawn. Only what the game's scripts call.
namespace UnityEngine
{
    public sealed class CanvasRenderer
    {
        float alpha = 1f;

        public void SetAlpha(float alpha) => this.alpha = alpha;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Behaviour
    {
        public Color color { get; set; } = Color.white;

        public Sprite overrideSprite { get; set; }

        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        /// <summary>
        /// Nothing is drawn, so the fade ends at once at its target.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.SetAlpha(alpha);
    }

    public class Button : Behaviour
    {
        Image target;

        public bool interactable { get; set; } = true;

        /// <summary>
        /// The button's graphic: the Image on its object.
        /// </summary>
        public Image image => target ?? (target = GetComponent<Image>() ?? gameObject.AddComponent<Image>());
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }
}
