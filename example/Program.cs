using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Does the host's part: builds the scene, then presses Boggle's buttons on the commands typed, one a line.
var boggle = Scene.Load(File.ReadAllText(args[0]));
var buttons = new Dictionary<string, System.Action>
{
    ["Run"] = boggle.Run,
    ["Increment"] = boggle.Increment,
    ["Decrement"] = boggle.Decrement,
};
string line;
while ((line = System.Console.ReadLine()) != null)
{
    if (buttons.TryGetValue(line.Trim(), out var press))
    {
        press();
    }
    System.Console.WriteLine(Scene.Screen(boggle));
}

public static class Scene
{
    // Wires Boggle's fields as the scene does, then calls Start as Unity does before the first frame.
    public static Boggle Load(string dict)
    {
        var boggle = new GameObject().AddComponent<Boggle>();
        boggle.slot = new GameObject().transform;
        new GameObject().AddComponent<Text>().transform.SetParent(boggle.slot);
        boggle.glg = new GameObject().AddComponent<GridLayoutGroup>();
        boggle.container = boggle.glg.transform;
        boggle.resultListObject = new GameObject().AddComponent<Text>();
        boggle.dimensionText = new GameObject().AddComponent<Text>();
        boggle.dimensionText.text = "4 x 4";
        boggle.dict = dict;
        typeof(Boggle).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(boggle, null);
        return boggle;
    }

    // The letter in each slot of the container, in order.
    public static IEnumerable<string> Letters(Boggle boggle)
    {
        return boggle.container.Cast<Transform>().Select(slot => slot.GetChild(0).gameObject.GetComponent<Text>().text);
    }

    // What the screen shows: the size label, the grid as the GridLayoutGroup lays it out, and the words found.
    public static string Screen(Boggle boggle)
    {
        var rows = Letters(boggle).Chunk(boggle.glg.constraintCount).Select(row => string.Join(" ", row));
        return string.Join("\n", rows.Prepend(boggle.dimensionText.text)) + "\n" + boggle.resultListObject.text;
    }
}
