/*
 * Lets the user build one figure by clicks. Each click in Update fills the first empty slot of
 * gameObjects with the nearest point or figure whose type that slot allows, and it narrows the
 * slot's type to what was picked. When every slot is filled, the mode hands its Draw, Init and
 * GetStandardPoints delegates and both arrays to a new UpdateScriptSupport in script. Finish then
 * gives the mode fresh arrays for the next figure. UpdateScript.SetMode sets script, and that must
 * happen before the first Update.
 */
using System;
using UnityEngine;
using EvklidFunctions;

/// <summary>
/// режим построения: пользователь кликает объекты нужных типов, и по ним строится новая фигура
/// </summary>
public abstract class DrawMode
{
    protected internal UpdateScript script;

    /// <summary>
    /// чем может быть каждый объект, а когда он выбран, чем он является
    /// </summary>
    protected GetObjectType[] types;

    protected GameObject[] gameObjects;

    /// <summary>
    /// The allowed types per slot as given to the constructor; Finish clones it, so narrowing types
    /// never changes it.
    /// </summary>
    readonly GetObjectType[] inputTypes;

    readonly GetObjectType outputType;

    public DrawMode(GetObjectType[] inputTypes, GetObjectType outputType, bool symmetric, bool flag)
    {
        this.inputTypes = inputTypes;
        this.outputType = outputType;
        Finish();
    }

    public virtual void Update()
    {
        if (!Input.GetMouseButtonDown(0))
            return;

        Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector click = new Vector(mouse.x, mouse.y);
        // The first null slot is the one this click fills; earlier clicks filled the slots before
        // it.
        int slot = Array.IndexOf(gameObjects, null);
        GetObjectType pickedType = 0;
        double nearest = double.PositiveInfinity;

        // Keeps the nearest candidate the slot allows. With the strict comparison an equal
        // distance keeps the earlier candidate, so a point wins a tie with a figure. An object
        // already in an earlier slot can be picked again, and there is no distance limit.
        void Pick(GameObject candidate, GetObjectType type, double distance)
        {
            if (types[slot].HasFlag(type) && distance < nearest)
            {
                nearest = distance;
                gameObjects[slot] = candidate;
                pickedType = type;
            }
        }

        foreach (GameObject point in script.points)
            Pick(point, GetObjectType.point, Math.Sqrt(DrawerEvklid.GetRadius(script.GetPoints(point)[0], click)));
        foreach (UpdateScriptSupport figure in script.figures)
            Pick(figure.lineRenderer.gameObject, figure.type, figure.GetDistance(click));

        // No allowed object was found: the click is ignored and the slot stays empty.
        if (gameObjects[slot] == null)
            return;
        // Narrows, for example, linelike to line or section, so Draw knows what each slot holds.
        types[slot] = pickedType;

        if (Array.IndexOf(gameObjects, null) < 0)
        {
            AddToUpdateScript();
            Finish();
        }
    }

    protected void AddToUpdateScript()
    {
        // The delegates stay bound to this mode, and the figure keeps the current arrays, which
        // Finish then replaces.
        script.Add(new UpdateScriptSupport(GetNewLineRenderer(), Draw, types, GetStandardPoints, outputType, gameObjects, Init));
    }

    /// <summary>
    /// новые массивы для следующей фигуры: старые остаются у неё
    /// </summary>
    protected void Finish()
    {
        types = (GetObjectType[])inputTypes.Clone();
        gameObjects = new GameObject[inputTypes.Length];
    }

    protected LineRenderer GetNewLineRenderer()
    {
        return new GameObject().AddComponent<LineRenderer>();
    }

    /// <summary>
    /// parameters[i] holds the points of slot i, refreshed each frame; other is state kept between
    /// frames.
    /// </summary>
    public abstract void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other);

    /// <summary>
    /// Runs once, before the first Draw of each figure.
    /// </summary>
    public virtual void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
    }

    protected abstract Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types);
}
