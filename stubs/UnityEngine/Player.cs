// Stand-in for the Unity engine (not Unity itself): the player. It runs frames and takes typed
// commands, one a line, so that a game can be played and looked at from a terminal or a file:
//   wait N          run N frames (one FixedUpdate and one Update each)
//   click X         press the active Button named X, or whose label or icon reads X
//   set X V         set the Slider value, InputField text or Toggle isOn of the object named X
//   hover X/leave X the pointer enters / leaves the object named X (or labelled X)
//   show [X]        what is on screen (under X, with images), in draw order
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Reads commands until the input ends, writing each answer.</summary>
        public static void Run(TextReader input, TextWriter output)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                string answer = Execute(line);
                if (answer.Length > 0) output.WriteLine(answer);
            }
        }

        public static string Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return string.Empty;
            string[] words = line.Split(' ', 2);
            string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "wait":
                    if (!int.TryParse(rest, out int frames)) return "wait takes a number of frames";
                    Wait(frames);
                    return string.Empty;
                case "click": return Click(rest);
                case "set":
                    string[] parts = rest.Split(' ', 2);
                    return parts.Length < 2 ? "set takes a name and a value" : Set(parts[0], parts[1]);
                case "hover": return Point(rest, true);
                case "leave": return Point(rest, false);
                case "show": return Show(rest.Length > 0 ? rest : null);
                default: return "unknown command: " + words[0];
            }
        }

        public static void Wait(int frames)
        {
            for (int i = 0; i < frames; i++) Engine.Frame();
        }

        public static string Click(string name)
        {
            Button button = Find<Button>(name, true);
            if (button == null) return "no button " + name;
            if (!button.interactable) return name + " cannot be pressed";
            Engine.Call(button.onClick.Invoke);
            return string.Empty;
        }

        public static string Set(string name, string value)
        {
            Selectable target = Find<Selectable>(name, false);
            switch (target)
            {
                case Slider slider when float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float number):
                    slider.value = number;
                    return string.Empty;
                case InputField field:
                    field.text = value;
                    return string.Empty;
                case Toggle toggle when bool.TryParse(value, out bool on):
                    toggle.isOn = on;
                    return string.Empty;
                case null:
                    return "nothing to set named " + name;
                default:
                    return "cannot set " + name + " to " + value;
            }
        }

        static string Point(string name, bool enter)
        {
            Component target = Find<Component>(name, true, c => enter ? c is IPointerEnterHandler : c is IPointerExitHandler);
            if (target == null) return "nothing to point at named " + name;
            // Unity's Input.mousePosition can only be read; this stub's Input lets the pointer be
            // placed on the target before the handlers run.
            Input.mousePosition = target.transform.position;
            PointerEventData data = new PointerEventData(null) { position = Input.mousePosition };
            foreach (Component c in target.GetComponents())
            {
                if (enter && c is IPointerEnterHandler e) Engine.Call(() => e.OnPointerEnter(data));
                if (!enter && c is IPointerExitHandler x) Engine.Call(() => x.OnPointerExit(data));
            }
            return string.Empty;
        }

        /// <summary>The front panel, then every active text, input, slider and toggle in draw
        /// order; under X, images too.</summary>
        public static string Show(string name = null)
        {
            StringBuilder text = new StringBuilder();
            if (name == null)
            {
                List<string> front = new List<string>();
                Transform node = Engine.roots.LastOrDefault(r => r.gameObject.activeInHierarchy);
                for (int depth = 0; node != null && depth < 2; depth++)
                {
                    node = node.children.LastOrDefault(c => c.gameObject.activeInHierarchy);
                    if (node == null || node.GetComponent<Graphic>() != null || node.GetComponent<Selectable>() != null
                        || depth > 0 && node.GetComponents().All(c => c.GetType().Assembly == typeof(Player).Assembly)) break;
                    front.Add(node.name);
                }
                text.AppendLine("front: " + string.Join(" > ", front));
                foreach (Transform root in Engine.roots.ToArray()) Describe(root, false, text);
            }
            else
            {
                Transform under = Find<Transform>(name, false);
                if (under == null) return "nothing named " + name;
                Describe(under, true, text);
            }
            return text.ToString().TrimEnd();
        }

        static void Describe(Transform t, bool images, StringBuilder text)
        {
            if (!t.gameObject.activeInHierarchy) return;
            string line = null;
            if (t.GetComponent<InputField>() is InputField field)
                line = "\"" + field.text + "\"" + (field.text.Length == 0 && field.placeholder is Text p ? " (" + p.text + ")" : string.Empty);
            else if (t.GetComponent<Slider>() is Slider slider)
                line = slider.value.ToString(CultureInfo.InvariantCulture) + " of " + slider.maxValue.ToString(CultureInfo.InvariantCulture);
            else if (t.GetComponent<Toggle>() is Toggle toggle)
                line = toggle.isOn ? "[x]" : "[ ]";
            else if (t.GetComponent<Text>() is Text label && label.text.Length > 0)
            {
                Image icon = t.parent?.children.Select(c => c.GetComponent<Image>()).FirstOrDefault(i => i != null && i.sprite != null && i.gameObject.activeInHierarchy);
                line = (icon != null && !images ? "(" + icon.sprite.name + ") " : string.Empty) + label.text.Replace("\n", " / ");
            }
            if (images && t.GetComponent<Image>() is Image image && (image.sprite != null || image.type == Image.Type.Filled))
                line = (line == null ? string.Empty : line + "  ") + "image " + (image.sprite != null ? image.sprite.name : "none")
                    + (image.type == Image.Type.Filled ? " fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : string.Empty);
            if (line != null)
            {
                Button button = t.GetComponentInParent<Button>();
                bool off = button != null && !button.interactable;
                text.AppendLine(t.name + ": " + line + (off ? " (disabled)" : string.Empty));
            }
            if (t.GetComponent<InputField>() != null) return;
            // Siblings that show the same (a grid of tiles) are printed once, with their count.
            string last = null;
            int repeats = 0;
            foreach (Transform child in t.children.ToArray())
            {
                StringBuilder part = new StringBuilder();
                Describe(child, images, part);
                if (part.ToString() == last) { repeats++; continue; }
                Repeat(text, last, repeats);
                last = part.ToString();
                repeats = 1;
            }
            Repeat(text, last, repeats);
        }

        static void Repeat(StringBuilder text, string part, int count)
        {
            if (string.IsNullOrEmpty(part)) return;
            text.Append(count > 1 ? "(" + count + " times) " + part : part);
        }

        /// <summary>The front-most active object of type T named X; with byLabel, also one whose
        /// text or icon reads X.</summary>
        static T Find<T>(string name, bool byLabel, Func<Component, bool> accept = null) where T : class
        {
            T found = null;
            foreach (Transform root in Engine.roots.ToArray())
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                {
                    Component match = t.GetComponents().FirstOrDefault(c => c is T && (accept == null || accept(c)));
                    if (match != null && (t.name == name || byLabel && Labelled(t, name))) found = match as T;
                }
            return found;
        }

        static bool Labelled(Transform t, string name) =>
            t.GetComponentsInChildren<Text>().Any(x => x.text == name)
            || t.GetComponentsInChildren<Image>().Any(i => i.sprite != null && i.sprite.name == name);

        static IEnumerable<Component> GetComponents(this Component c) => c.gameObject.components.ToArray();

        /// <summary>Unloads the scene: every root object is destroyed.</summary>
        public static void Clear()
        {
            foreach (Transform root in Engine.roots.ToArray()) Object.Destroy(root.gameObject);
        }
    }
}
