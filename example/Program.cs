// The host program: registers the scenes, loads "Menu" and plays the commands read from standard
// input, one a line (# starts a comment). `show` prints the screen on standard output; the log
// goes to standard error.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reads standard input line by line and hands each line to Run, which turns it into one Host call.
/// Most of these calls run frames of the game, and no further line is read once the game has quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Load("Menu");
        string line;
        while (!Host.HasQuit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    static float Number(string text)
    {
        // Parsed with the invariant culture, so "0.5" means one half whatever the machine's
        // locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    public static void Run(string line)
    {
        int hash = line.IndexOf('#');
        // Text from # on is dropped and at most two parts are split off: "type a b # note" gives
        // command "type" and rest "a b".
        string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "":
                break;
            case "wait":
                Host.Wait(Number(args[0]));
                break;
            case "click":
                Host.Click(Number(args[0]), Number(args[1]));
                break;
            case "press":
                Host.Press(Number(args[0]), Number(args[1]));
                break;
            case "move":
                Host.Move(Number(args[0]), Number(args[1]));
                break;
            case "release":
                Host.Release();
                break;
            case "key":
                Host.Key(Enum.Parse<KeyCode>(args[0]));
                break;
            case "type":
                // The two characters \b become a backspace, which the text field treats as
                // deleting the last character.
                Host.Type(rest.Replace("\\b", "\b"));
                break;
            case "seed":
                Host.Seed(int.Parse(args[0]));
                break;
            case "show":
                Console.WriteLine(Host.Show());
                break;
            default:
                Console.Error.WriteLine("unknown command: " + line);
                break;
        }
    }
}
