/*
 * Five serializable modes, numbered zero to four in declaration order.
 */
using System;

[Serializable]
public enum EdgeDetectMode
{
	TriangleDepthNormals,
	RobertsCrossDepthNormals,
	SobelDepth,
	SobelDepthThin,
	TriangleLuminance,
}
