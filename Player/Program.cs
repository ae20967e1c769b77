using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's host part, and nothing more: it loads scene 0, runs frames and takes a user's taps
/// as typed commands, one a line: "click NAME", "toggle NAME" and "wait MS". After each command it
/// runs a frame and prints the screen. It ends at the end of input or when the app quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // A phone app: the full-screen movie and the landscape AR view.
        Application.platform = RuntimePlatform.Android;
        Scenes.Register();
        SceneManager.LoadScene(0);
        Host.RunFrame();
        PrintScreen();

        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            if (words[0].Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            try
            {
                Run(words[0], words.Length > 1 ? words[1] : string.Empty);
                Host.RunFrame();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            PrintScreen();
        }
    }

    static void Run(string command, string argument)
    {
        GameObject target = GameObject.Find(argument);
        switch (command)
        {
            case "click":
                Button button = target ? target.GetComponent<Button>() : null;
                // A locked or hidden button takes no tap, as on the phone.
                if (button && button.interactable && Shown(button))
                {
                    button.onClick.Invoke();
                }
                break;
            case "toggle":
                Toggle toggle = target ? target.GetComponent<Toggle>() : null;
                if (toggle && toggle.interactable && Shown(toggle))
                {
                    toggle.isOn = !toggle.isOn;
                }
                break;
            case "wait":
                Stopwatch waited = Stopwatch.StartNew();
                while (waited.ElapsedMilliseconds < int.Parse(argument) && !Application.quitRequested)
                {
                    Host.RunFrame();
                    Thread.Sleep(20);
                }
                break;
            default:
                Console.WriteLine("commands: click NAME, toggle NAME, wait MS");
                break;
        }
    }

    /// <summary>
    /// A UI element is shown unless a canvas above it, or its own, is disabled.
    /// </summary>
    static bool Shown(Component element)
    {
        for (Transform at = element.transform; at != null; at = at.parent)
        {
            Canvas canvas = at.GetComponent<Canvas>();
            if (canvas && !canvas.enabled)
            {
                return false;
            }
        }
        return true;
    }

    static string Hidden(Component element)
    {
        return Shown(element) ? string.Empty : " (hidden)";
    }

    static void PrintScreen()
    {
        Console.WriteLine("=== scene " + SceneManager.GetActiveScene().buildIndex + " ===");
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine("text " + text.name + Hidden(text) + ": " + text.text);
        }
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
        {
            Console.WriteLine("button " + button.name + (button.interactable ? string.Empty : " (locked)") + Hidden(button));
        }
        foreach (Toggle toggle in UnityEngine.Object.FindObjectsOfType<Toggle>())
        {
            Console.WriteLine("toggle " + toggle.name + (toggle.isOn ? " [x]" : " [ ]") + Hidden(toggle));
        }
        foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
        {
            Console.WriteLine("canvas " + canvas.name + (canvas.enabled ? " shown" : " hidden"));
        }
        foreach (Transform at in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            if (at.GetComponent<Text>() == null && at.GetComponent<Selectable>() == null && at.GetComponent<Canvas>() == null && at.GetComponent<ToggleGroup>() == null)
            {
                Renderer renderer = at.GetComponent<Renderer>();
                Console.WriteLine("object " + at.name + " at " + at.localPosition + (renderer && !renderer.enabled ? " (not in view)" : string.Empty));
            }
        }
    }
}
