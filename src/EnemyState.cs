/// <summary>
/// Internal enum of two enemy states; INITIAL_PRE_MOVING comes first and so is the default value.
/// </summary>
internal enum EnemyState
{
	INITIAL_PRE_MOVING,
	MOVING,
};
