using System;
using System.Collections.Generic;
using UnityEngine;
using EvklidFunctions;

/// <summary>
/// начало программы: движок вызывает Update каждый кадр
/// </summary>
public class UpdateScript : MonoBehaviour
{
    /// <summary>
    /// точки плоскости, заданные в сцене
    /// </summary>
    public List<GameObject> points = new List<GameObject>();

    public readonly List<UpdateScriptSupport> figures = new List<UpdateScriptSupport>();

    DrawMode mode;

    /// <summary>
    /// вызывается кнопками режимов
    /// </summary>
    public void SetMode(string name)
    {
        // The name must be a type that Type.GetType finds, with a parameterless constructor. Any
        // half-made selection is dropped with the old mode.
        mode = (DrawMode)Activator.CreateInstance(Type.GetType(name));
        mode.script = this;
    }

    public void Add(UpdateScriptSupport figure)
    {
        figures.Add(figure);
    }

    /// <summary>
    /// точки объекта: у точки её место, у фигуры её основные точки
    /// </summary>
    public Vector[] GetPoints(GameObject gameObject)
    {
        // The object is looked up among figures by its LineRenderer; anything else is read as a
        // point.
        UpdateScriptSupport figure = figures.Find(f => f.lineRenderer.gameObject == gameObject);
        if (figure != null)
            return figure.GetStandardPoints();
        return new Vector[] { new Vector(gameObject.transform.position.x, gameObject.transform.position.y) };
    }

    public void Update()
    {
        // The mode runs first, so a figure finished by this click is drawn in the same frame.
        mode?.Update();

        // Creation order, so a figure built on another reads parameters already refreshed this
        // frame.
        for (int i = 0; i < figures.Count; i++)
        {
            try
            {
                figures[i].Update(this);
            }
            catch (NotFiniteNumberException exception)
            {
                // Only NotFiniteNumberException is caught; the remaining figures are still drawn.
                Debug.LogWarning(exception.Message);
            }
        }
    }
}
