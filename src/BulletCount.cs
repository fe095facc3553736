using UnityEngine;

public class BulletCount : MonoBehaviour {
	/// <summary>
	/// Counts one shot each time the pool fires this bullet.
	/// </summary>
	void OnEnable () {
		GameDataPlayerPrefs.Instance.AddShoot();// count record
	}
}
