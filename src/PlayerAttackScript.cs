/*
 * Runs a short player attack. QueueAttack sets the player Animator's attacking flag and shows the
 * attackForce sprite, and DoneAttacking clears both afterwards.
 */
using UnityEngine;
using System.Collections;

public class PlayerAttackScript : MonoBehaviour {
	private Animator anim;
	private GameObject playerGameObject;
	private SpriteRenderer attackForce;

	void Awake() {
	playerGameObject = GameObject.FindGameObjectWithTag("Player");
		anim = playerGameObject.GetComponent<Animator>();
		attackForce = GameObject.Find("attackForce").GetComponent<SpriteRenderer>();
	}
	
	void Start () {
		attackForce.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void QueueAttack() {
		// The animator flag doubles as the busy state, so a new attack is ignored until
		// DoneAttacking has run.
		bool isAtt = anim.GetBool("attacking");
		if (!isAtt) {
			StartCoroutine(PlayOneShot("attacking"));
		}
	}
	
	public IEnumerator PlayOneShot(string paramName) {
		anim.SetBool("attacking", true);
		attackForce.renderer.enabled = true;
		// Waits one frame before scheduling the reset, so the attack lasts one frame plus 0.25
		// seconds.
		yield return null;
		Invoke("DoneAttacking", 0.25f);
	}
	
	public void DoneAttacking() {
		anim.SetBool("attacking", false);
		attackForce.renderer.enabled = false;
	}
}
