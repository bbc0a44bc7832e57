/*
 * Serializable input mode choice: simple is one, touch is two.
 */
using System;
[Serializable]
public enum ControlMode
{
	simple = 1,
	touch
}
