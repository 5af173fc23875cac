/*
 * Drives the game from console lines: Main splits each line into at most three words for Command,
 * which calls Host directly or reaches scene objects through Find. Call, Value and Convert walk a
 * dotted member path by reflection and turn text into typed arguments, while Tree, Show and Text
 * print objects and values. Errors thrown inside an invoked game method are logged through Host,
 * and any other failure is printed before the next line is read.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine host's part: loads Menu_Scene, runs frames at 60 a second and reads one command
/// a line until the input ends or "quit".
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene("Menu_Scene");
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // At most three words, so the third keeps its spaces: "call Menu BHManageMenu.Open
            // a|b" gives call, Menu and "BHManageMenu.Open a|b", which Call splits again at its
            // first space.
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                Console.WriteLine("> " + line.Trim());
                Command(words);
            }
            catch (TargetInvocationException e)
            {
                Host.Log("Exception: " + e.InnerException);
            }
            catch (Exception e)
            {
                Console.WriteLine("Cannot do '" + line.Trim() + "': " + e.Message);
            }
        }
    }

    static void Command(string[] words)
    {
        // Everything after the command word, so "gui Play Button" looks for the label "Play
        // Button".
        string rest = string.Join(" ", words.Skip(1));
        // A command with too few words fails on the words index, and the general catch in Main
        // prints that like any parse error.
        switch (words[0])
        {
            case "wait": Host.Run(float.Parse(words[1])); break;
            case "key": Host.PressKey(Enum.Parse<KeyCode>(words[1])); break;
            case "focus": Host.Focus(bool.Parse(words[1])); break;
            case "call": Call(words[1], words[2]); break;
            case "gui": if (!Host.PressGui(rest)) Console.WriteLine("No button labelled " + rest); break;
            case "screen": Host.screenWidth = int.Parse(words[1]); Host.screenHeight = int.Parse(words[2]); break;
            case "platform": Host.platform = Enum.Parse<RuntimePlatform>(words[1]); break;
            case "net": Host.reachability = words[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : words[1] == "off" ? NetworkReachability.NotReachable : throw new ArgumentException("net takes on or off"); break;
            case "scene": Host.LoadScene(words[1]); Host.Frame(); break;
            // On its own it prints every active root and its active children; with a name it dumps
            // one active object's components.
            case "show": if (words.Length == 1) Tree(null, ""); else Show(Find(rest)); break;
            default: throw new ArgumentException("unknown command");
        }
    }

    static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
    }

    // What a button's onClick does: a public method, or a field or property set to the value. The
    // object "static" stands for the static members of a game class or an engine class of
    // UnityEngine itself (not its plug-ins); a path may pass through fields and
    // list indexes; several arguments are split by '|'.
    static void Call(string objectName, string call)
    {
        var parts = call.Split(' ', 2);
        var path = parts[0].Split('.');
        object target = null;
        // Game classes are looked up first, then the same name in the UnityEngine namespace; for
        // "static" this type is used with a null target.
        var type = typeof(BHManageMenu).Assembly.GetType(path[0]) ?? typeof(Host).Assembly.GetType("UnityEngine." + path[0]);
        if (objectName != "static")
        {
            // Takes the first component whose type or a base type has the name, so a base class
            // name picks the first matching script.
            target = Find(objectName).GetComponents<Component>().FirstOrDefault(c => Is(c.GetType(), path[0]));
            type = target?.GetType();
        }
        if (type == null) throw new ArgumentException("no " + path[0] + " on " + objectName);
        // Middle segments step through members or list indexes:
        // "BHManageMenu.currentActivePopup.0.name" reads the list, takes item 0 and leaves name
        // for the final read. A null along the way fails at GetType.
        for (int i = 1; i < path.Length - 1; i++)
        {
            target = target is IList list && int.TryParse(path[i], out int index) ? list[index] : Value(target, type, path[i]);
            type = target.GetType();
        }
        string name = path[path.Length - 1];
        var args = parts.Length > 1 ? parts[1].Split('|') : new string[0];
        // Methods are matched by name and parameter count only; among overloads with the same
        // count, the first one GetMethods returns wins.
        var method = type.GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
        if (method != null)
        {
            var result = method.Invoke(target, args.Select((a, i) => Convert(a, method.GetParameters()[i].ParameterType)).ToArray());
            if (method.ReturnType != typeof(void)) Console.WriteLine("= " + Text(result));
            return;
        }
        if (args.Length == 0)
        {
            Console.WriteLine("= " + Text(Value(target, type, name)));
            return;
        }
        var field = type.GetField(name);
        var property = type.GetProperty(name);
        // A set converts the whole text after the space, '|' included, and a field wins over a
        // property of the same name.
        if (field != null) field.SetValue(target, Convert(parts[1], field.FieldType));
        else if (property != null) property.SetValue(target, Convert(parts[1], property.PropertyType));
        else throw new ArgumentException(type.Name + " has no member " + name);
    }

    static bool Is(Type type, string name)
    {
        return type != null && (type.Name == name || Is(type.BaseType, name));
    }

    static object Value(object target, Type type, string name)
    {
        var field = type.GetField(name);
        var property = type.GetProperty(name);
        if (field == null && property == null) throw new ArgumentException(type.Name + " has no member " + name);
        return field != null ? field.GetValue(target) : property.GetValue(target);
    }

    static object Convert(string value, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, value);
        if (type == typeof(Vector3))
        {
            // Numbers are read in the invariant culture, so "1.5,2" gives (1.5, 2, 0); a missing z
            // is 0, and at least two numbers are needed.
            var xyz = value.Split(',').Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(xyz[0], xyz[1], xyz.Length > 2 ? xyz[2] : 0);
        }
        return type == typeof(string) ? value : System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    static void Tree(GameObject parent, string indent)
    {
        // Roots come from Host.Objects; deeper levels follow the transform's children in order.
        var children = parent == null ? Host.Objects.Where(o => o.transform.parent == null) : Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject);
        // An inactive object is left out together with its whole subtree.
        foreach (var o in children.Where(o => o.activeSelf).ToList())
        {
            var scripts = o.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name);
            Console.WriteLine(indent + o.name + (scripts.Any() ? " [" + string.Join(", ", scripts) + "]" : ""));
            Tree(o, indent + "  ");
        }
    }

    static void Show(GameObject target)
    {
        Console.WriteLine(target.name);
        foreach (var c in target.GetComponents<Component>())
        {
            Console.WriteLine("  " + c.GetType().Name);
            var own = BindingFlags.Instance | BindingFlags.Public;
            foreach (var m in c.GetType().GetFields(own).Cast<MemberInfo>().Concat(c.GetType().GetProperties(own).Where(p => p.GetIndexParameters().Length == 0)))
            {
                // Members declared on Component or UnityEngine.Object themselves are not listed.
                if (m.DeclaringType == typeof(Component) || m.DeclaringType == typeof(UnityEngine.Object)) continue;
                object value = m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c);
                Console.WriteLine("    " + m.Name + " = " + Text(value));
            }
        }
    }

    static string Text(object value)
    {
        // Strings are checked before IEnumerable, which string also implements; otherwise "ab"
        // would print as [a, b].
        if (value is string s) return s;
        if (value is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]";
        return value == null ? "null" : value.ToString();
    }
}
