/*
 * Drives a game scene from text commands. Boot resets the engine loop, sends Debug output to the
 * writer, creates an EventSystem, builds the named game through Scenes, and then steps until the
 * kernel reports loaded. Execute splits each line into words and dispatches on the first word.
 * Click, Drag and PressButton set the mouse through Input, find targets by raycasting through
 * EventSystem.current or by walking the tree from EngineLoop.RootObjects, and call the pointer
 * handler interfaces directly, stepping the loop between phases. Show walks the same tree and
 * writes one indented line per active object that holds a UI component. Boot must come first,
 * because every other member looks up the EventSystem and the objects it creates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Does Unity's part and no more: builds a game's kernel scene in code, runs the frame loop
    /// and turns input lines into the pointer, key and button input of the frames.
    /// </summary>
    public class GameHost
    {
        /// <summary>
        /// Program checks its game argument against this list before it calls Boot.
        /// </summary>
        public static IReadOnlyList<string> Games => Scenes.Names;

        public TextWriter Output { get; private set; }
        public string Game { get; private set; }

        public static GameHost Boot(string game, string dataPath, TextWriter output)
        {
            var host = new GameHost { Output = output, Game = game };
            // The loop is reset before any object is made. The EventSystem is made before
            // Scenes.Build, so that EventSystem.current is there for the scene and for later
            // raycasts.
            EngineLoop.Reset(dataPath);
            Debug.Output = output;
            new GameObject("EventSystem").AddComponent<EventSystem>();
            Scenes.Build(game);
            // The wait is capped at 600 steps; Boot goes on whether or not IsKernelLoaded became
            // true. The step after the loop runs in every case, even when the kernel was loaded at
            // the first check.
            for (int i = 0; i < 600 && !uFrameKernel.IsKernelLoaded; i++) EngineLoop.Step();
            EngineLoop.Step();
            return host;
        }

        public void Execute(string line)
        {
            // Runs of spaces or tabs count as one separator, so "  click  10\t20" gives the words
            // click, 10 and 20. A blank line, or a line whose first word starts with '#', does
            // nothing and takes no step.
            var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            switch (words[0])
            {
                // Arguments are read by index, unchecked. A missing or unparsable argument throws
                // out of Execute, and nothing here catches it.
                case "frames": EngineLoop.Run(int.Parse(words[1])); break;
                case "wait": EngineLoop.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "click": Click(Number(words[1]), Number(words[2])); break;
                case "drag": Drag(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4]))); break;
                // Enum.Parse is case-sensitive here, so the word must match a KeyCode member
                // exactly, for example "key Escape". One step follows the press.
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); EngineLoop.Step(); break;
                case "button": PressButton(words[1]); break;
                // With no name, show writes every root; with a name, only the first object of that
                // name.
                case "show": Output.Write(Show(words.Length > 1 ? words[1] : null)); break;
                default: Output.WriteLine("unknown input: " + line); break;
            }
        }

        /// <summary>
        /// The invariant culture makes "12.5" parse as twelve and a half in any locale.
        /// </summary>
        static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        /// <summary>A tap: the pointer goes down and up at one point, and the topmost UI element there gets the click.</summary>
        public void Click(float x, float y)
        {
            var at = new Vector3(x, y);
            // The button is held down for one step, so code that polls Input sees it pressed. It
            // is released before the click is delivered.
            Input.SetMouse(at, true);
            EngineLoop.Step();
            Input.SetMouse(at, false);
            var data = new PointerEventData(EventSystem.current) { position = at };
            // A miss yields the default RaycastResult, whose gameObject is null. Nothing is then
            // clicked, but the closing step still runs.
            var top = Raycast(data).FirstOrDefault();
            if (top.gameObject != null)
            {
                foreach (var handler in top.gameObject.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(data);
                var button = top.gameObject.GetComponent<Button>();
                if (button != null && button.interactable) button.onClick.Invoke();
            }
            EngineLoop.Step();
        }

        /// <summary>The pointer goes down at one point, moves over ten frames to the other and goes up there.</summary>
        public void Drag(Vector2 from, Vector2 to)
        {
            const int steps = 10;
            var data = new PointerEventData(EventSystem.current) { position = from };
            // The target is fixed once, at the start point: the first hit that has an
            // IDragHandler. Hits without one are passed over. A null target still moves the mouse;
            // only the handler calls are skipped.
            var target = Raycast(data).Select(r => r.gameObject).FirstOrDefault(g => g.GetComponents<IDragHandler>().Any());
            Input.SetMouse(from, true);
            foreach (var h in Handlers<IBeginDragHandler>(target)) h.OnBeginDrag(data);
            EngineLoop.Step();
            for (int i = 1; i <= steps; i++)
            {
                // Dragging from (0, 0) to (100, -50) puts step i at (10i, -5i) and ends exactly at
                // `to` when i = 10. A drag takes 12 steps in all.
                var at = from + (to - from) * ((float)i / steps);
                data.position = at;
                Input.SetMouse(at, true);
                foreach (var h in Handlers<IDragHandler>(target)) h.OnDrag(data);
                EngineLoop.Step();
            }
            // The same PointerEventData goes to every phase; its position already equals `to` when
            // OnEndDrag is called.
            Input.SetMouse(to, false);
            foreach (var h in Handlers<IEndDragHandler>(target)) h.OnEndDrag(data);
            EngineLoop.Step();
        }

        static IEnumerable<T> Handlers<T>(GameObject target) => target == null ? Enumerable.Empty<T>() : target.GetComponents<T>();

        static List<RaycastResult> Raycast(PointerEventData data)
        {
            var results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(data, results);
            return results;
        }

        /// <summary>A tap on the active, interactable Button of that name: its object's click handlers, then its onClick, as a click gives them.</summary>
        public bool PressButton(string name)
        {
            // No raycast is done, so a button that is covered or off screen is still pressed.
            // Same-named objects that are inactive, or that lack an enabled, interactable Button,
            // are skipped in favour of a later match.
            var button = All(EngineLoop.RootObjects).Where(g => g.activeInHierarchy && g.name == name)
                .Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled && b.interactable);
            if (button == null)
            {
                Output.WriteLine("no active button " + name);
                // A failed press still steps once, so time advances as it does on success.
                EngineLoop.Step();
                return false;
            }
            var data = new PointerEventData(EventSystem.current) { position = button.transform.position };
            foreach (var handler in button.gameObject.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(data);
            button.onClick.Invoke();
            EngineLoop.Step();
            return true;
        }

        /// <summary>
        /// Walks depth-first and lazily: each object comes before its children, and children come
        /// in index order. Inactive objects are included.
        /// </summary>
        static IEnumerable<GameObject> All(IEnumerable<GameObject> roots)
        {
            foreach (var root in roots)
            {
                yield return root;
                for (int i = 0; i < root.transform.childCount; i++)
                    foreach (var g in All(new[] { root.transform.GetChild(i).gameObject })) yield return g;
            }
        }

        /// <summary>
        /// Returns null when no object has the name. Inactive objects can match too.
        /// </summary>
        public static GameObject Find(string name) => All(EngineLoop.RootObjects).FirstOrDefault(g => g.name == name);

        /// <summary>One line per active object under NAME that holds a Text, Image, Button, Toggle or Slider, ending with its screen position and its RectTransform's size.</summary>
        public string Show(string name)
        {
            var sb = new StringBuilder();
            // Take(1) keeps only the first object of that name. An unknown name gives an empty
            // string.
            var roots = name == null ? EngineLoop.RootObjects : All(EngineLoop.RootObjects).Where(g => g.name == name).Take(1);
            foreach (var root in roots) ShowTree(root, 0, sb);
            return sb.ToString();
        }

        static void ShowTree(GameObject g, int depth, StringBuilder sb)
        {
            // Returning before the recursion drops the object's whole subtree.
            if (!g.activeInHierarchy) return;
            var parts = new List<string>();
            var text = g.GetComponent<Text>();
            if (text != null) parts.Add("text=\"" + text.text + "\"");
            var image = g.GetComponent<Image>();
            if (image != null)
            {
                if (image.sprite != null) parts.Add("sprite=" + image.sprite.name);
                // "0.##" trims the numbers, so 1 prints as 1, 0.9 as 0.9 and 0.333 as 0.33.
                parts.Add(string.Format(CultureInfo.InvariantCulture, "color=({0:0.##},{1:0.##},{2:0.##},{3:0.##})", image.color.r, image.color.g, image.color.b, image.color.a));
            }
            var selectable = g.GetComponent<Selectable>();
            // Button, Toggle and Slider derive from Selectable, so each of them also gets an
            // interactable= part.
            if (selectable != null) parts.Add("interactable=" + selectable.interactable);
            var toggle = g.GetComponent<Toggle>();
            if (toggle != null) parts.Add("value=" + toggle.isOn);
            var slider = g.GetComponent<Slider>();
            if (slider != null) parts.Add("value=" + slider.value.ToString(CultureInfo.InvariantCulture));
            // An object with none of these components prints nothing, yet its children still
            // indent by tree depth.
            if (parts.Count > 0)
            {
                parts.Add(string.Format(CultureInfo.InvariantCulture, "pos=({0:0.##},{1:0.##})", g.transform.position.x, g.transform.position.y));
                var rect = g.transform as RectTransform;
                if (rect != null) parts.Add(string.Format(CultureInfo.InvariantCulture, "size=({0:0.##},{1:0.##})", rect.sizeDelta.x, rect.sizeDelta.y));
                // At depth 2, a Text "Hi" at (0, 850) with sizeDelta (100, 30) prints four spaces
                // and then: Name text="Hi" pos=(0,850) size=(100,30).
                sb.Append(new string(' ', depth * 2)).Append(g.name).Append(' ').AppendLine(string.Join(" ", parts));
            }
            for (int i = 0; i < g.transform.childCount; i++) ShowTree(g.transform.GetChild(i).gameObject, depth + 1, sb);
        }
    }
}
