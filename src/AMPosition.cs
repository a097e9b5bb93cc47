/*
 * Two placements, top and bottom, with values 0 and 1.
 */
using UnityEngine;

public enum AMPosition
{
	Top,Bottom
}
