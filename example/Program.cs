/*
 * Reads player commands line by line from standard input after registering the scenes, loading
 * "Splash" and stepping the loop once. Run dispatches on the first word. Object names go through
 * Find, which tries Scenes.named before GameObject.Find. Handlers act through reflection,
 * SendMessage or public fields, and Show writes state back to standard output. An exception from
 * any command is printed as its message, and reading goes on with the next line.
 */
using System;
using System.Globalization;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers the scenes, loads "Splash", runs the frames and passes on what a
/// player does, one command a line from standard input, until it ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        PlayerLoop.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Runs of spaces count as one separator, and a line whose first word starts with # is
            // skipped as a comment.
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            // Too few words show up as an index error thrown inside Run, which is printed like any
            // other failure.
            try { Run(words); }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }
    }

    public static void Run(string[] w)
    {
        switch (w[0])
        {
            case "wait": PlayerLoop.Run(Number(w[1])); break;
            case "press": Press(Find(w[1]), w[2], w[3], w.Length > 4 ? w[4] : null); break;
            case "touch": Touch(Find(w[1]), Find(w[2])); break;
            // Enum.Parse needs the exact KeyCode name. SetKey gets true only for the word "down"
            // and false for any other word.
            case "key": Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), w[2] == "down"); break;
            case "axis": CnInputManager.SetAxis(w[1], Number(w[2])); break;
            case "stick": Stick(Find(w[1]), Number(w[2]), Number(w[3])); break;
            // The remaining words are rejoined with single spaces, so "click  Start   Game" passes
            // "Start Game".
            case "click": GUILayout.Click(string.Join(" ", w.Skip(1))); break;
            case "show": Show(Find(w[1])); break;
            default: Console.WriteLine("unknown command " + w[0]); break;
        }
    }

    /// <summary>
    /// Invariant culture makes a dot the decimal mark whatever the machine's locale is.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>An object of the scene by name, inactive ones too, or an active copy made in play.</summary>
    public static GameObject Find(string name)
    {
        if (Scenes.named.TryGetValue(name, out var go) && go) return go;
        return GameObject.Find(name) ?? throw new ArgumentException("unknown object " + name);
    }

    /// <summary>
    /// Calls a public method as a button or an ad callback would; parameters left out take their
    /// defaults. A purchase's answer is refused: it comes through billing only.
    /// </summary>
    public static void Press(GameObject go, string componentName, string methodName, string arg)
    {
        var component = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == componentName)
            ?? throw new ArgumentException("unknown component " + componentName + " on " + go.name);
        // Any name of a public method on that type is refused, inherited ones included, before the
        // method lookup runs.
        if (component is LORLETIXInAppPurchases && typeof(LORLETIXInAppPurchases).GetMethod(methodName) != null)
            throw new ArgumentException(methodName + ": purchases answer through billing only");
        // With an argument, only methods with at least one parameter qualify. The first match in
        // reflection order wins.
        var method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length >= (arg == null ? 0 : 1))
            ?? throw new ArgumentException("unknown method " + componentName + "." + methodName);
        var parameters = method.GetParameters();
        var args = new object[parameters.Length];
        for (int i = 0; i < args.Length; i++)
        {
            Type type = parameters[i].ParameterType;
            // Only the first parameter takes the argument. For (float, bool = true) and "0.5" the
            // call gets {0.5f, true}; a required int would get 0 and a string null.
            if (i == 0 && arg != null) args[i] = Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
            else if (parameters[i].HasDefaultValue) args[i] = parameters[i].DefaultValue;
            else args[i] = type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        // Invoke wraps an exception thrown by the method in TargetInvocationException, so Main
        // prints the wrapper's message.
        method.Invoke(component, args);
    }

    /// <summary>Delivers a trigger, or a collision when neither collider is a trigger, from other's collider.</summary>
    public static void Touch(GameObject go, GameObject other)
    {
        var collider = other.GetComponent<Collider>() ?? throw new ArgumentException(other.name + " has no collider");
        var own = go.GetComponent<Collider>();
        // A trigger on either side wins; only two solid colliders lead to OnCollisionEnter.
        if (collider.isTrigger || (own != null && own.isTrigger)) go.SendMessage("OnTriggerEnter", collider);
        else go.SendMessage("OnCollisionEnter", new Collision { collider = collider });
    }

    public static void Stick(GameObject go, float h, float v)
    {
        // SimpleJoystick takes precedence over HeroCtrl on the same object.
        if (go.GetComponent<SimpleJoystick>() is SimpleJoystick stick)
        {
            stick.joystick_up = false;
            stick.horizontalJoyStick_Movement = h;
            stick.VerticleJoyStick_Movement = v;
        }
        else if (go.GetComponent<HeroCtrl>() is HeroCtrl hero)
        {
            hero.h = h;
            hero.v = v;
        }
        else throw new ArgumentException(go.name + " has no stick");
    }

    public static void Show(GameObject go)
    {
        string text = go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position
            + " turned " + go.transform.eulerAngles;
        if (go.GetComponent<Text>() is Text t) text += " text \"" + t.text + "\"";
        // Numbers show up to three decimals: 0.12345 prints 0.123 and 1 prints 1.
        if (go.GetComponent<Image>() is Image i) text += " fill " + i.fillAmount.ToString("0.###", CultureInfo.InvariantCulture) + " alpha " + i.color.a.ToString("0.###", CultureInfo.InvariantCulture);
        if (go.GetComponent<Slider>() is Slider s) text += " value " + s.value.ToString("0.###", CultureInfo.InvariantCulture);
        if (go.GetComponent<Button>() is Button b) text += " interactable " + b.interactable.ToString().ToLower();
        Console.WriteLine(text);
    }
}
