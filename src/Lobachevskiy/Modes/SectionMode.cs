/*
 * Builds a section from two clicked points. Draw passes each point's position, parameters[i][0],
 * to DrawerLobachevskiy.DrawSection, and the two ends become the figure's standard points.
 */
using EvklidFunctions;
using UnityEngine;

internal class SectionMode : DrawMode
{
    public SectionMode() : base(new GetObjectType[] { GetObjectType.point, GetObjectType.point }, GetObjectType.section, true, false)
    {
    }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        DrawerLobachevskiy.DrawSection(parameters[0][0], parameters[1][0], lineRenderer);
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[] { parameters[0][0], parameters[1][0] };
    }
}
