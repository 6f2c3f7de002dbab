// The start: plays the engine's part on the stand-in of stubs/. It loads the splash scene, then
// reads the player's clicks as typed commands, a line each, until the input ends or the game quits.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        GameScene.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);

        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    /// <summary>
    /// "Object.Method [value]" sends the message as a button's click does, "Object.Field value"
    /// sets a public field, "wait S" runs S seconds of frames, "focus" brings the app back.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string[] target = words.FirstOrDefault()?.Split('.') ?? new string[0];
        object value = words.Length == 2 ? Parse(words[1]) : null;
        GameObject receiver = target.Length == 2 && (value != null || words.Length == 1) ? GameObject.Find(target[0]) : null;
        Component owner = receiver?.GetComponents<Component>().FirstOrDefault(c => c.GetType().GetMember(target[1],
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Length > 0);

        if (words.FirstOrDefault() == "wait")
            Engine.Run(Convert.ToSingle(value));
        else if (line.Trim() == "focus")
            Array.ForEach(UnityEngine.Object.FindObjectsOfType<GameObject>(), go => go.SendMessage("OnApplicationFocus", true));
        else if (owner?.GetType().GetField(target[1]) is FieldInfo field && value != null)
            field.SetValue(owner, value);
        else if (owner != null)
            receiver.SendMessage(target[1], value);
        else
            Console.WriteLine("no such object or member: " + line);
    }

    /// <summary>
    /// A number, true or false, or else the object of that name.
    /// </summary>
    private static object Parse(string word)
    {
        if (float.TryParse(word, System.Globalization.CultureInfo.InvariantCulture, out float number))
            return number % 1 == 0 ? (object)(int)number : number;
        if (bool.TryParse(word, out bool flag))
            return flag;
        return GameObject.Find(word);
    }
}
