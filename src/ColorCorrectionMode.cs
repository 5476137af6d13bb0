/*
 * Two serializable choices: Simple is 0 and Advanced is 1.
 */
using System;

[Serializable]
public enum ColorCorrectionMode
{
	Simple,
	Advanced,
}
