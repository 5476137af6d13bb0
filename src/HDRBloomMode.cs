/*
 * Three serializable choices: Auto is 0, On is 1, Off is 2.
 */
using System;

[Serializable]
public enum HDRBloomMode
{
	Auto,
	On,
	Off,
}
