/*
 * Tracks the player's hit state and colour feedback. Hits pass through a cooldown, and in takeHit
 * they kill the player at once by playing the death sound and starting the fader's death scene.
 * Damage and potion use each reset a lerp value that FixedUpdate walks back to 1, tinting the
 * sprites red or yellow and easing them to white. Start hides the menu and shows the level.
 */
using UnityEngine;

public class PlayerStatusScript : MonoBehaviour {
	
	public float timeBetweenHitsInSec = 1.0f;
	private float lastHit;
	public bool stunned;
	private SpriteRenderer[] sprtRens;
	private float dmglrp = 1.0f;
	private float potionLrp = 1.0f;
	private float deltaTime;
	private ScreenFadeInOut screenFadeInOut;
	private SoundsScript soundsScript;
	private bool dead;
	private GameObject theLevel;
	private GameObject theMenu;
	
	void Awake () {
		sprtRens = gameObject.GetComponentsInChildren<SpriteRenderer>();
		GameObject screenFader = GameObject.FindGameObjectWithTag("Fader");
		screenFadeInOut = screenFader.GetComponent<ScreenFadeInOut>();
		soundsScript = GameObject.Find("Sounds").GetComponent<SoundsScript>();
		theLevel = GameObject.Find("TheLevel");
		theMenu = GameObject.Find("TheMenu");
	}
	
	void Start () {
		// Ensures the player starts with a negative x scale; knockback later reads this sign as
		// the facing.
		if (gameObject.transform.localScale.x > 0) {
			Vector3 theScale = gameObject.transform.localScale;
			theScale.x *= -1;
			gameObject.transform.localScale = theScale;
		}
		theMenu.SetActive(false);
		theLevel.SetActive(true);
	}
	
	void FixedUpdate() {
		if (theMenu == null) {
			theMenu = GameObject.Find("TheMenu");
		}
		// The red tint eases toward white as dmglrp climbs 0.02 per physics step, about 45 steps
		// from 0.1 to 1, and stops once it passes 1.
		if (dmglrp < 1.0f) {
			foreach (SpriteRenderer sr in sprtRens) {
				// Sprites tagged Invisible, InteractionRect or PlayerAttack keep their own colour.
				if(sr.tag == "Invisible" || sr.tag == "InteractionRect" || sr.tag == "PlayerAttack") {
					continue;
				}
				sr.color = Color.Lerp(Color.red, Color.white, dmglrp);
			}
			dmglrp += 0.02f;
		}
		
		// Runs after the damage tint, so when both are active in the same step the yellow potion
		// tint is what shows.
		if (potionLrp < 1.0f) {
			foreach (SpriteRenderer sr in sprtRens) {
				if(sr.tag == "Invisible" || sr.tag == "InteractionRect" || sr.tag == "PlayerAttack") {
					continue;
				}
				sr.color = Color.Lerp(Color.yellow, Color.white, potionLrp);
			}
			potionLrp += 0.02f;
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void calcFps() {
	}
	
	/// <summary>
	/// Health-based variant: a hit bigger than the remaining health clamps health to 0 and kills;
	/// otherwise the hit is subtracted and may knock the player back. For example, health 1.0 and a
	/// 0.4 hit leave 0.6.
	/// </summary>
	public void takeHitOld(float dmgAmt, bool knockBack) {
		float newtimesincelevelloaded = Time.timeSinceLevelLoad;
		if (newtimesincelevelloaded - lastHit > timeBetweenHitsInSec) {
			lastHit = newtimesincelevelloaded;
			dmglrp = 0.1f;
			if(PlayerStats.getInstance().health - dmgAmt < 0.0f) {
				PlayerStats.getInstance().health = 0.0f;
				death();
			} else {
				PlayerStats.getInstance().health -= dmgAmt;
				if(knockBack) {
					knockPlayerBackFromHit();
				}
			}
		}
	}
	
	/// <summary>
	/// Any hit outside the cooldown is fatal, and the dead flag stops repeated death calls in the
	/// same scene.
	/// </summary>
	public void takeHit(float dmgAmt, bool knockBack) {
		if (dead) {
			return;
		}
		
		float newtimesincelevelloaded = Time.timeSinceLevelLoad;
		// lastHit starts at 0, so with the default of 1 second, hits during the first second after
		// a level load are ignored.
		if (newtimesincelevelloaded - lastHit > timeBetweenHitsInSec) {
			lastHit = newtimesincelevelloaded;
			dmglrp = 0.1f;
			death();
		}
	}
	
	public void changeBg() {
	}
	
	public void usePotion() {
		// Sets health to 3.0 rather than adding to it, and starts the yellow tint.
		PlayerStats.getInstance().health = 3.0f;
		potionLrp = 0.1f;
	}
	
	private void knockPlayerBackFromHit() {
		float boost = 200.0f;
		// Pushes toward +x when the x scale is positive and toward -x when it is negative, with
		// 200 units of force. The player then stays stunned for 0.4 seconds until StunOver runs.
		if(gameObject.transform.localScale.x < 0.0f) {
			boost *= -1.0f;
		}
		gameObject.rigidbody2D.AddForce(new Vector2(boost, 0));
		stunned = true;
		Invoke("StunOver", 0.4f);
	}
	
	public void StunOver() {
		stunned = false;
	}
	
	/// <summary>
	/// The fader keeps calling DeathScene from its own Update until the screen is dark and the
	/// level reloads.
	/// </summary>
	public void death() {
		dead = true;
		soundsScript.playDeath();
		screenFadeInOut.DeathScene();
	}
}
