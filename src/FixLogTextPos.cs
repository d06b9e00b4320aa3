using UnityEngine;

public class FixLogTextPos : MonoBehaviour {	
	public Transform BasTrans;
	
	// Use this for initialization
	void Start () {
		// Copies the anchor's position once in Start; later moves of BasTrans are not followed,
		// and a null BasTrans throws here.
		transform.position = BasTrans.position;
	}
}
