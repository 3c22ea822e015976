// The host's part: loads the menu as a player does at launch, then runs frames of 0.02 s from
// standard input, one line a step: <frames> [words], and prints a status line after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

string[] known = { "left", "right", "up", "down", "F", "A", "B", "C", "play", "menu" };
Scenes.Register();
SceneManager.LoadScene(0);
Engine.Frame(0);
Console.WriteLine(Status());
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    var unknown = words.Skip(1).FirstOrDefault(w => !known.Contains(w));
    if (!int.TryParse(words[0], out int frames) || unknown != null)
    {
        Console.WriteLine("unknown word: " + (unknown ?? words[0]) + "; line skipped");
        continue;
    }
    Input.axes["Horizontal"] = words.Contains("right") ? 1 : words.Contains("left") ? -1 : 0;
    Input.axes["Vertical"] = words.Contains("up") ? 1 : words.Contains("down") ? -1 : 0;
    Input.held.Clear();
    if (words.Contains("F"))
    {
        Input.held.Add(KeyCode.F);
    }
    // The buttons, clicked once in the first frame: A, B and C buy a ship, play and menu change
    // the scene.
    var chooser = Object.FindObjectsOfType<ShipChooser>().FirstOrDefault();
    foreach (var word in chooser == null ? [] : words.Skip(1))
    {
        if (word == "A" || word == "B" || word == "C")
        {
            chooser.gameObject.SendMessage("SelectOption" + word, word == "A" ? chooser.OptionA : word == "B" ? chooser.OptionB : chooser.OptionC);
        }
        else if (word == "play" || word == "menu")
        {
            chooser.gameObject.SendMessage(word == "play" ? "ToGame" : "ToMenu", null);
        }
    }
    for (int i = 0; i < frames; i++)
    {
        Engine.Frame(0.02f);
    }
    Console.WriteLine(Status());
}

static string Status()
{
    var camera = Object.FindObjectsOfType<CameraMove>().FirstOrDefault();
    var ship = Object.FindObjectsOfType<ShipControl>().FirstOrDefault();
    var bar = Object.FindObjectsOfType<MetalBar>().FirstOrDefault();
    var enemies = Object.FindObjectsOfType<EnemyMovement>().Select(e => e.transform.position.x.ToString("F1"));
    return $"scene {SceneManager.loadedIndex} t={Time.time:F2}"
        + (camera == null ? "" : $" camera {camera.transform.position.x:F1}")
        + (ship == null ? " no ship" : $" ship ({ship.transform.position.x:F1}, {ship.transform.position.y:F1})")
        + $" bullets {Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.tag == "Projectile")}"
        + $" enemies [{string.Join(", ", enemies)}]"
        + string.Concat(Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != "").Select(t => " | " + t.text))
        + (bar == null ? "" : $" | metal {bar.HealthBar.transform.localScale.x:F2}");
}
