// Stand-in for Unity's uGUI components (UnityEngine.UI) and the event system that routes a tap to
// a button's handler. Setting a scrollbar's value from code runs no handler; a drag does.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable { }

    public class Scrollbar : Selectable
    {
        public float value;
        public float size;
        /// <summary>The handler the scene wires to the scrollbar's OnValueChanged, if any.</summary>
        public Action onValueChanged;

        /// <summary>A drag to the value, clamped to 0..1; the wired handler runs.</summary>
        public void Drag(float to)
        {
            value = Mathf.Clamp(to, 0f, 1f);
            if (onValueChanged != null) onValueChanged();
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Routes a tap on a button to the public handler its onClick calls.</summary>
    public static class EventSystem
    {
        /// <summary>Calls Component.method on the scene's component of that type, with the button's argument.</summary>
        public static bool Tap(string component, string method, string argument)
        {
            foreach (GameObject go in Engine.SceneObjects)
                foreach (Component c in go.Components)
                {
                    if (c.GetType().Name != component) continue;
                    MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(x => x.Name == method);
                    if (m == null) return false;
                    ParameterInfo[] p = m.GetParameters();
                    object[] args = p.Length == 0 ? null : new[] { Convert.ChangeType(argument, p[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
                    try { m.Invoke(c, args); }
                    catch (TargetInvocationException ex) { Engine.Report(ex.InnerException); }
                    return true;
                }
            return false;
        }
    }
}
