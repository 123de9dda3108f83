/*
 * Orbits the camera around a reference object at a selectable speed, and turns a touch point into
 * a raycast pick that calls a matching effect on Settings. SetXY queues a screen point that Update
 * consumes once. LateUpdate reads mRefObject's position each frame, so the orbit follows that
 * object if it moves. setCameraSpeed switches camSpeed among three presets.
 */
using UnityEngine;

public class RotationCamera : MonoBehaviour {
	
	public GameObject mRefObject;
	
	private Vector3 mRotationVector;
	/// <summary>
	/// Orbit rate in degrees per second; it stays 5 until setCameraSpeed picks a preset.
	/// </summary>
	public float camSpeed = 5f;
	private float slowCamSpeed = 0.5f;
	private float normalCamSpeed = 2f;
	private float fastCamSpeed = 4f;
	private bool isTouching;
	
	
	private Vector3 mTouchPosition;
	public LayerMask mTouchInputMask;
	
	public Settings mSettings;
	// Use this for initialization
	void Start () {
		
	}
	
    void Update() {
    	if (isTouching) {
    		 // Clearing the flag first means each SetXY call yields exactly one pick.
    		 isTouching = false;
	         Ray lRay = camera.ScreenPointToRay(mTouchPosition);
	         RaycastHit lHit;
	         if (Physics.Raycast(lRay, out lHit, Mathf.Infinity, mTouchInputMask)) {
	               GameObject lPickedObject = lHit.transform.gameObject;
	               // Names are compared exactly and case-sensitively; boat2 and boat3 both lead to
	               // TouchBoat.
	               if (lPickedObject.name.Equals("House")) {
	               		mSettings.EmmitHouseSmoke();
		       	   }
	               if (lPickedObject.name.Equals("sportcar")) {
	               		mSettings.EmmitSportCarSmoke();
		       	   }
	               if (lPickedObject.name.Equals("housecar")) {
	               		mSettings.EmmitOrangeCarSmoke();
		       	   }
		           if (lPickedObject.name.Equals("Hydrant1")) {
		           		mSettings.EmmitHydrantWaterFirst();
		           }
		           if (lPickedObject.name.Equals("Hydrant2")) {
		           		mSettings.EmmitHydrantWaterSecond();
		           }
		           if (lPickedObject.name.Equals("roadbluecar")) {
		           		mSettings.TouchBlueCar();
		           }
		           if (lPickedObject.name.Equals("roadorangecar")) {
		           		mSettings.TouchRoadOrangeCar();
		           }
		           if (lPickedObject.name.Equals("boat2")) {
		           		mSettings.TouchBoat();
		           }
		           if (lPickedObject.name.Equals("boat3")) {
		           		mSettings.TouchBoat();
		           }
		           if (lPickedObject.name.Equals("Sea")) {
		           		mSettings.TouchSea();
		           }
		           if (lPickedObject.name.Equals("Mesh")) {
		           		mSettings.TouchPlane();
		           }
		           if (lPickedObject.name.Equals("phone_box")) {
		           		mSettings.TouchTelePhoneBooth();
		           }
		           if (lPickedObject.name.Equals("truck")) {
		           		mSettings.TouchTruck();
		           }
    		}
    	}
    }
    void LateUpdate ()
    {
    	mRotationVector = mRefObject.transform.position;
		// The angle is camSpeed times frame time, so the rate does not depend on frame rate: at
		// the normal preset of 2, a full circle around the vertical line through the reference
		// point takes 180 seconds.
		transform.RotateAround(mRotationVector, Vector3.up * Time.deltaTime, camSpeed * Time.deltaTime);  
		
    }
    
    public void setCameraSpeed(string speedmode)
    {
    	// Matching is exact and case-sensitive; any other string leaves camSpeed unchanged.
    	if(speedmode == "normal") {
    		camSpeed = normalCamSpeed;
    	}
    	if(speedmode == "fast") {
    		camSpeed = fastCamSpeed;
    	}
    	if(speedmode == "slow") {
    		camSpeed = slowCamSpeed;
    	}
    	
    }

	public void SetXY (string xy)
	{
		string[] pt = xy.Split(new char[] { ',' });
		// Expects "x,y" and flips y because Unity screen coordinates start at the bottom; text
		// without a comma throws before the flag is set.
		mTouchPosition = new Vector3(float.Parse(pt[0]), Screen.height - float.Parse(pt[1]), 0f);
		isTouching = true;
	}
}
