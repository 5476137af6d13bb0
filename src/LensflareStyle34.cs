/*
 * Three serializable styles: Ghosting 0, Anamorphic 1, Combined 2.
 */
using System;

[Serializable]
public enum LensflareStyle34
{
	Ghosting,
	Anamorphic,
	Combined,
}
