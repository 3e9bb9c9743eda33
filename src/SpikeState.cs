/*
 * Internal spike state enum with five values; INITIAL_PRE_FALLING comes first and so is the
 * default value.
 */
using UnityEngine;

internal enum SpikeState
{
	INITIAL_PRE_FALLING,
	PRE_FALLING,
	FALLING,
	PRE_RETURNING,
	RETURNING,
};
