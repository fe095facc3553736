using UnityEngine;

public class BulletCount : MonoBehaviour {
	/// <summary>
	/// Counts one shot each time a bullet object starts.
	/// </summary>
	void Start () {
		GameDataPlayerPrefs.Instance.AddShoot();// count record
	}
}
