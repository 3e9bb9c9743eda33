using UnityEngine;

/// <summary>
/// Keeps the light on the player's position each physics step.
/// </summary>
public class LightFollow : MonoBehaviour 
{
	public float xMargin = 1f;		// Distance in the x axis the player can move before the camera follows.
	public float yMargin = 1f;		// Distance in the y axis the player can move before the camera follows.
	public float xSmooth = 8f;		// How smoothly the camera catches up with it's target movement in the x axis.
	public float ySmooth = 8f;		// How smoothly the camera catches up with it's target movement in the y axis.
	public Vector2 maxXAndY;		// The maximum x and y coordinates the camera can have.
	public Vector2 minXAndY;		// The minimum x and y coordinates the camera can have.
	
	
	private Transform player;		// Reference to the player's transform.


	void Start()
	{
	}
	void Awake() 
	{
		// A "Player"-tagged object must exist when Awake runs, or tracking has no target.
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	
	bool CheckXMargin()
	{
		// Returns true if the distance between the camera and the player in the x axis is greater than the x margin.
		return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
	}
	
	
	bool CheckYMargin()
	{
		// Returns true if the distance between the camera and the player in the y axis is greater than the y margin.
		return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
	}
	
	
	void FixedUpdate ()
	{
		if (enabled) {
			TrackPlayer();
		}
	}
	
	
	void TrackPlayer ()
	{
		// Snaps straight to the player's x and y and keeps its own z, so the light stays at its
		// depth.
		transform.position = new Vector3(player.position.x, player.position.y, transform.position.z);
	}
	
}
