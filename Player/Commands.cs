// The user's mouse and keyboard for the Player: click, drag, type, set, key, wait, dump, quit; the editor's open; and object paths.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace XGame.Player
{
    public static class Commands
    {
        /// <summary>Runs one command line; false on quit. wait gets the seconds to keep running frames.</summary>
        public static bool Execute(string line, out double wait)
        {
            wait = 0;
            if (line.Length == 0 || line.StartsWith("#")) return true;
            string[] parts = line.Split(new[] { ' ' }, 2);
            string verb = parts[0], rest = parts.Length > 1 ? parts[1].Trim() : "";
            Console.WriteLine("> " + line);
            try
            {
                switch (verb)
                {
                    case "quit": return false;
                    case "wait": wait = double.Parse(rest, CultureInfo.InvariantCulture); break;
                    case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); break;
                    case "click": Click(Find(rest)); break;
                    case "drag": Drag(rest); break;
                    case "type": Type(rest); break;
                    case "set": Set(rest); break;
                    case "dump": Dump(rest); break;
                    case "open": Open(rest); break;
                    default: Console.WriteLine("player: unknown command; use click, drag, type, set, key, wait, dump, open, quit"); break;
                }
            }
            catch (Exception e) { Console.WriteLine("player: " + verb + " failed: " + e.Message); }
            return true;
        }

        // open PANEL: the panel of that name opened through GameGui.OpenUI, as a developer opens one from the editor
        // (its prefab holds the script of the same name).
        static void Open(string name)
        {
            Type type = typeof(GameApp).Assembly.GetType(name);
            if (type == null || !type.IsSubclassOf(typeof(XUIController))) throw new ArgumentException("no panel " + name);
            typeof(GameGui).GetMethod("OpenUI", new[] { typeof(string), typeof(XTable) }).MakeGenericMethod(type).Invoke(GameApp.Gui, new object[] { name, null });
        }

        static void Click(GameObject go)
        {
            ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        // drag PATH DX DY: the mouse pressed on the object, moved by DX, DY (screen units) and let go.
        static void Drag(string rest)
        {
            string[] p = rest.Split(' ');
            GameObject go = Find(p[0]);
            var data = new PointerEventData(EventSystem.current) { position = go.transform.position };
            ExecuteEvents.Execute(go, data, ExecuteEvents.beginDragHandler);
            data.position += new Vector2(float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture));
            ExecuteEvents.Execute(go, data, ExecuteEvents.dragHandler);
            ExecuteEvents.Execute(go, data, ExecuteEvents.endDragHandler);
        }

        // type PATH TEXT: PATH has no spaces; the text is the rest of the line. On the debug console's object: a line typed into it.
        static void Type(string rest)
        {
            string[] pt = rest.Split(new[] { ' ' }, 2);
            GameObject go = Find(pt[0]);
            var console = go.GetComponents<Component>().OfType<DebugConsole>().FirstOrDefault();
            if (console != null) { console.Submit(pt.Length > 1 ? pt[1] : ""); return; }
            var field = Get<InputField>(go);
            field.text = pt.Length > 1 ? pt[1] : "";
            field.onEndEdit.Invoke(field.text);
        }

        static void Set(string rest)
        {
            int space = rest.LastIndexOf(' ');
            if (space < 0) throw new ArgumentException("use: set PATH VALUE");
            GameObject go = Find(rest.Substring(0, space));
            string value = rest.Substring(space + 1);
            Component[] cs = go.GetComponents<Component>();
            var slider = cs.OfType<Slider>().FirstOrDefault();
            var toggle = cs.OfType<Toggle>().FirstOrDefault();
            var dropdown = cs.OfType<Dropdown>().FirstOrDefault();
            if (slider != null) slider.value = float.Parse(value, CultureInfo.InvariantCulture);
            else if (toggle != null) toggle.isOn = value == "1" || value == "on" || bool.TryParse(value, out bool b) && b;
            else if (dropdown != null) dropdown.value = int.Parse(value);
            else throw new ArgumentException(Path(go) + " has no Slider, Toggle or Dropdown");
        }

        // Only a component the object has: GetComponent would make one on a blank prefab's copy.
        static T Get<T>(GameObject go) where T : Component
        {
            T c = go.GetComponents<Component>().OfType<T>().FirstOrDefault();
            if (c == null) throw new ArgumentException(Path(go) + " has no " + typeof(T).Name);
            return c;
        }

        /// <summary>
        /// A path from a root ("GameGUI/PopUpLayer/Panel_X/Btn": GameObject.Find of the first part, then children
        /// by name), or a bare name searched depth-first among the active objects.
        /// </summary>
        public static GameObject Find(string path)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("no path");
            string[] names = path.Split('/');
            GameObject go = GameObject.Find(names[0]);
            if (go == null && names.Length == 1)
                go = EngineLoop.Roots.Select(r => Search(r.transform, path)).FirstOrDefault(g => g != null);
            // Child by child rather than Transform.Find, which makes missing children on a blank prefab's copy.
            for (int i = 1; i < names.Length && go != null; i++)
                go = Child(go.transform, names[i]);
            if (go == null) throw new ArgumentException("no object " + path);
            return go;
        }

        // "Cell[1]": the second child named Cell (list cells share a name); "[1]": the second child. Without an
        // index, the first shown child of that name (as dump lists them), else a hidden one (a row template).
        static GameObject Child(Transform t, string name)
        {
            int b = name.EndsWith("]") ? name.LastIndexOf('[') : -1, n = -1;
            if (b >= 0 && int.TryParse(name.Substring(b + 1, name.Length - b - 2), out int k)) { n = k; name = name.Substring(0, b); }
            GameObject hidden = null;
            for (int i = 0; i < t.childCount; i++)
            {
                var c = t.GetChild(i).gameObject;
                if (name.Length > 0 && !Same(c.name, name)) continue;
                if (n >= 0) { if (n-- == 0) return c; continue; }
                if (c.activeSelf) return c;
                hidden = hidden ?? c;
            }
            return hidden;
        }

        // Some of the game's names end in a space ("MusicSlider "), which a typed command line loses.
        static bool Same(string objectName, string name) => objectName == name || objectName.TrimEnd() == name.TrimEnd();

        static GameObject Search(Transform t, string name)
        {
            if (!t.gameObject.activeInHierarchy) return null;
            if (Same(t.name, name)) return t.gameObject;
            for (int i = 0; i < t.childCount; i++)
            {
                GameObject found = Search(t.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }

        static string Path(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            return path;
        }

        /// <summary>The active objects under a path (every active root without one), with their texts and values.</summary>
        static void Dump(string path)
        {
            var sb = new StringBuilder();
            if (path.Length > 0) Dump(Find(path).transform, 0, sb);
            else foreach (GameObject root in EngineLoop.Roots.ToList()) if (root.activeInHierarchy) Dump(root.transform, 0, sb);
            Console.Write(sb.ToString());
        }

        static void Dump(Transform t, int depth, StringBuilder sb)
        {
            GameObject go = t.gameObject;
            sb.Append(' ', depth * 2).Append(go.name);
            foreach (Component c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    case Text text: sb.Append(" \"").Append(text.text).Append('"'); break;
                    case Image image: if (image.sprite != null) sb.Append(" [image ").Append(image.sprite.name).Append(']'); break;
                    case Toggle toggle: sb.Append(" [toggle ").Append(toggle.isOn ? "on" : "off").Append(']'); break;
                    case Slider slider: sb.Append(" [slider ").Append(slider.value.ToString(CultureInfo.InvariantCulture)).Append(']'); break;
                    case InputField input: sb.Append(" [input \"").Append(input.text).Append("\"]"); break;
                    case Dropdown dropdown: sb.Append(" [dropdown ").Append(dropdown.value).Append(']'); break;
                    case Button button: sb.Append(button.interactable ? " [button]" : " [button off]"); break;
                }
            }
            sb.Append('\n');
            for (int i = 0; i < t.childCount; i++)
                if (t.GetChild(i).gameObject.activeSelf) Dump(t.GetChild(i), depth + 1, sb);
        }
    }
}
