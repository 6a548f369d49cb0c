// Plays the host's part, as Unity would: the scene, the mode buttons, the mouse and the frames.
// One command a line, one frame a line: point X Y, mode NAME, click X Y, move N X Y.
// At the end it prints each LineRenderer of the scene.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Invariant culture, so float.Parse reads "1.5" and the output prints dots whatever the machine's
// locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
UpdateScript script = new GameObject().AddComponent<UpdateScript>();

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    Vector3 Place(int index) => new Vector3(float.Parse(words[index]), float.Parse(words[index + 1]), 0);
    // Cleared at the start of each line, so a click lasts only for the frame of its own command.
    Input.mouseButtonDown = -1;
    try
    {
        switch (words.FirstOrDefault())
        {
            case "point":
                GameObject point = new GameObject();
                point.transform.position = Place(1);
                script.points.Add(point);
                break;
            case "mode":
                script.SetMode(words[1]);
                break;
            case "click":
                Input.mousePosition = Place(1);
                Input.mouseButtonDown = 0;
                break;
            case "move":
                // Points are numbered from 1, in the order their point commands came.
                script.points[int.Parse(words[1]) - 1].transform.position = Place(2);
                break;
        }
        // Every line, even an empty or unknown one, runs exactly one frame.
        script.Update();
    }
    catch (Exception exception)
    {
        // A bad line only prints its exception, and reading goes on.
        Console.WriteLine($"{exception.GetType().Name}: {exception.Message}");
    }
}

foreach (UpdateScriptSupport figure in script.figures)
{
    LineRenderer lineRenderer = figure.lineRenderer;
    Console.WriteLine($"{figure.type}: " + string.Join(" ", Enumerable.Range(0, lineRenderer.positionCount)
        .Select(i => $"({lineRenderer.GetPosition(i).x:0.###}, {lineRenderer.GetPosition(i).y:0.###})")));
}
