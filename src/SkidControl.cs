using UnityEngine;

public class SkidControl : MonoBehaviour {

	public WheelCollider rearWheel1;
	public WheelCollider rearWheel2;

	public GameObject skidVal;

	void Update () {

		// The larger sideways slip of the rear wheels; a wheel off the ground slips 0. Damages reads
		// it from skidVal's position x.
		float skid = 0f;
		WheelHit hit;

		if(rearWheel1.GetGroundHit(out hit)) {
			skid = Mathf.Abs(hit.sidewaysSlip);
		}

		if(rearWheel2.GetGroundHit(out hit) && Mathf.Abs(hit.sidewaysSlip) > skid) {
			skid = Mathf.Abs(hit.sidewaysSlip);
		}

		skidVal.transform.position = new Vector3(skid, 0f, 0f);

	}
}
