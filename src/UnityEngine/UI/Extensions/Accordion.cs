/*
 * Holds an accordion group's settings: whether its elements change instantly or by tween, and how
 * long a tween lasts, both serialized for the inspector. Its required components make Unity add a
 * vertical layout group, a content size fitter and a toggle group alongside it.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/Accordion/Accordion Group")]
    [RequireComponent(typeof(VerticalLayoutGroup))]
    [RequireComponent(typeof(ContentSizeFitter))]
    [RequireComponent(typeof(ToggleGroup))]
    public class Accordion : MonoBehaviour
    {
        /// <summary>
        /// The method used to change accordion elements
        /// </summary>
        public enum Transition
        {
            Instant,
            Tween,
        }

        [SerializeField]
        private Transition m_Transition;
        public Transition transition { get { return m_Transition; } set { m_Transition = value; } }

        [SerializeField]
        private float m_TransitionDuration = 0.30f;
        public float transitionDuration { get { return m_TransitionDuration; } set { m_TransitionDuration = value; } }
    }
}
