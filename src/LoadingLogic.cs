/*
 * Shows the loading screen. On start it requests an in-game interstitial and begins loading the
 * game scene in the background, while a graphic spins every physics step.
 */
using UnityEngine;

public class LoadingLogic : MonoBehaviour {

	public Camera DefaultCamera;

	public Canvas UICanvas;

	public GameObject AnimationGO;

	private float _rotationSpeed = -80;

	// Use this for initialization
	void Start () {

		AdPluginsManager.Instance.ShowInterstitialIngame();
        Application.LoadLevelAsync("game");
	}
	
	void FixedUpdate ()
	{
		Vector3 angle = AnimationGO.transform.rotation.eulerAngles;
		// The z angle moves by -80 times the step length, so a 0.02 s step turns it 1.6 degrees.
		angle.z += _rotationSpeed * Time.fixedDeltaTime;
		AnimationGO.transform.rotation = Quaternion.Euler(angle);
	}
}
