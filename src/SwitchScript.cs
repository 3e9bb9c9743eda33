/*
 * Lever whose state is the PlayerStats key named by switchId: a held key shows it at z rotation 0,
 * otherwise at 100 degrees. attemptToSwitch only turns it on, so a lever cannot be switched back
 * off.
 */
using UnityEngine;

public class SwitchScript : MonoBehaviour
{
	public string switchId;

	void Awake() {
	}

	void Start () {
		applyCorrectRotation ();		
	}

	private void applyCorrectRotation() {
		if (PlayerStats.getInstance().hasKey(switchId) == true) {
			Vector3 rot = transform.rotation.eulerAngles;
			rot.z = 0;
			transform.rotation = Quaternion.Euler(rot);
		} else {
			Vector3 rot = transform.rotation.eulerAngles;
			rot.z = 100;
			transform.rotation = Quaternion.Euler(rot);
		}
	}
	
	public void attemptToSwitch() {
		if (!PlayerStats.getInstance().hasKey(switchId)) {
			PlayerStats.getInstance().AddKey(switchId);
			applyCorrectRotation ();
		}
	}
}
