// Stand-in for the engine's (UnityEngine's) built-in components: camera, renderers, colliders,
// animator, particles, UI (UnityEngine.UI), the event system and the navigation obstacle. They
// hold the values that the scripts set and read; nothing is drawn or animated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.All())
                    if (go.activeInHierarchy && go.CompareTag("MainCamera") && go.GetComponent<Camera>() is Camera c) return c;
                return null;
            }
        }
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
        /// <summary>A unit mesh scaled by the object.</summary>
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        internal virtual Bounds box => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Bounds box => new Bounds(transform.position + center, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, size.z * transform.localScale.z));
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class ParticleSystem : Component { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class Sprite : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Vector4(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action calls;
            public void AddListener(Action call) => calls += call;
            public void Invoke() => calls?.Invoke();
        }
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        /// <summary>Set by the host when a button is tapped.</summary>
        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshObstacle : Behaviour { }
}
