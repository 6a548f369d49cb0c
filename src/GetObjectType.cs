/*
 * Flags, so a slot typed linelike accepts a line or a section.
 */
using System;

[Flags]
public enum GetObjectType
{
    point = 1,
    line = 2,
    section = 4,
    linelike = line | section
}
