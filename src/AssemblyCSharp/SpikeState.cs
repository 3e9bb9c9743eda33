/*
 * Declares four spike states, PRE_FALLING through RETURNING, inside the AssemblyCSharp namespace.
 */
namespace AssemblyCSharp
{
	public enum SpikeState
	{
		PRE_FALLING,
		FALLING,
		PRE_RETURNING,
		RETURNING,
	}
}
