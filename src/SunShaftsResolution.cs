/*
 * Three serializable levels: Low 0, Normal 1, High 2.
 */
using System;

[Serializable]
public enum SunShaftsResolution
{
	Low,
	Normal,
	High,
}
